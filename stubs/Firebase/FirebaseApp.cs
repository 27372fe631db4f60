// Stand-in for Firebase (Firebase): the app's dependency check. Everything the stand-ins need is here, so the
// check completes with Available.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available }

    public sealed class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}
