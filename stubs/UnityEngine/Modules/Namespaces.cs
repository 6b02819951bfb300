// Stand-in for Unity's namespaces that src/ only imports (Unity is not on this machine): no type of them is used, so each
// holds one internal marker that makes the namespace exist.
namespace UnityEngine.AI { internal static class Namespace { } }
namespace UnityEngine.EventSystems { internal static class Namespace { } }
namespace UnityEngine.SocialPlatforms { internal static class Namespace { } }
namespace UnityEngine.Playables { internal static class Namespace { } }
namespace UnityEngine.Assertions { internal static class Namespace { } }
