// Stand-in for the engine's AndroidJavaClass, for the build only: the platform here is never Android.
namespace UnityEngine {
    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) {
        }

        public T GetStatic<T>(string fieldName) {
            throw new System.NotSupportedException("Android only");
        }
    }
}
