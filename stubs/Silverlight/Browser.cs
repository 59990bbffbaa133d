// Stand-in for Silverlight's browser bridge: the window prints each call as one line and keeps the last one.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public string LastCall { get; private set; }

        public void Navigate(Uri navigateToUri, string target)
        {
            this.Print("Navigate " + navigateToUri.OriginalString + " " + target);
        }

        public object Eval(string code)
        {
            this.Print("Eval " + code);
            return null;
        }

        private void Print(string call)
        {
            this.LastCall = call;
            Console.WriteLine(call);
        }
    }
}
