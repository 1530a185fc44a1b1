// Stand-ins for namespaces the game only imports (TextMesh Pro and parts of Unity); nothing in them is used.
namespace TMPro { }
namespace UnityEngine.AI { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Audio { }
