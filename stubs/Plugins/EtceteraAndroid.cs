// Stand-in for Prime31 Etcetera for Android: only the inline web view, which prints its address.
public static class EtceteraAndroid
{
    public static void inlineWebViewShow(string url, int x, int y, int width, int height)
    {
        System.Console.WriteLine("[webview] " + url + " " + x + "," + y + " " + width + "x" + height);
    }

    public static void inlineWebViewClose()
    {
        System.Console.WriteLine("[webview] closed");
    }
}
