// Stand-in for the minimap marker asset: the scripts only name the type.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
}
