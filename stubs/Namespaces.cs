// Stand-ins for namespaces that the game's scripts only name in using lines: the store asset's and
// two of the engine's. They hold no type, so they are declared here, in the scripts' own assembly.
namespace Soomla { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
