// Stand-in for Unity's UnityEngine.UI: two scripts import it and use none of its types.
namespace UnityEngine.UI
{
}
