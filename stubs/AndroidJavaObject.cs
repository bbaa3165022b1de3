// Stand-in for the engine's AndroidJavaObject, for the build only: the platform here is never Android.
namespace UnityEngine {
    public class AndroidJavaObject {
        public T Call<T>(string methodName, params object[] args) {
            throw new System.NotSupportedException("Android only");
        }
    }
}
