// Stand-in for WPF's mouse cursors (PresentationCore) under Mono: the tests' view models name them.
namespace System.Windows.Input
{
    public sealed class Cursor
    {
        internal Cursor(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor("Arrow");
        public static Cursor Wait { get; } = new Cursor("Wait");
    }
}
