// Stand-in for Android's launcher: it starts the activity marked MainLauncher and calls its
// OnCreate.
using System.Linq;
using System.Reflection;
using Android.App;

public static class Launcher
{
    public static void Main()
    {
        System.Type main = typeof(Launcher).Assembly.GetTypes()
            .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        ((Activity)System.Activator.CreateInstance(main)).Create(null);
    }
}
