/*
 * Struct pairing a GameObject with a position.
 */
using UnityEngine;

public struct Info_Item
{
    /// <summary>
    /// Struct copies still share this one GameObject.
    /// </summary>
    public GameObject _gameObject;
    public Vector3 _pos;
}
