using UnityEngine;

/// <summary>
/// The wall piece GameMaster holds in objWall; it carries no behaviour of its own.
/// </summary>
public class Wall : MonoBehaviour
{
}
