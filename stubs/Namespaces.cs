// Stand-in: namespaces the scripts only name in a using line; nothing in them is called.
namespace TMPro { class Empty { } }
namespace UnityEngine.Animations { class Empty { } }
namespace UnityStandardAssets.Vehicles.Car { class Empty { } }
