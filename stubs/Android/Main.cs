// Stand-in for Android starting the app's package: the head's entry point, which runs it on the phone stand-in.
static class AndroidEntryPoint
{
    static void Main(string[] args)
    {
        Android.Phone.Run(typeof(AndroidEntryPoint).Assembly, args);
    }
}
