// Stands in for the CMISVERSION setting of the WPF App class (QUAREDEX/src/App.xaml.cs),
// which can't load under Mono; the core classes read App.CMISVERSION.
namespace QUAREDEX
{
    public static class App
    {
        public static int CMISVERSION = 3;
    }
}
