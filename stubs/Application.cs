// Stand-in for the engine's Application: a desktop player; Quit raises quitting for the host.
namespace UnityEngine {
    public static class Application {
        public static event System.Action quitting;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void Quit() {
            quitting?.Invoke();
        }
    }
}
