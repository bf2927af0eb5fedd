using UnityEngine;

/// <summary>
/// The script on every tile prefab; CTileManager sets its cell.
/// </summary>
public class CTileBase : MonoBehaviour
{
    public int x;
    public int y;
}
