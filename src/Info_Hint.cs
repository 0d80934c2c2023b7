/*
 * Struct wrapping one hint string; assignment copies the whole value.
 */
using UnityEngine; 

public struct Info_Hint
{
    public string Hint_String;
}
