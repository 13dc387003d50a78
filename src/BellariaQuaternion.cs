/*
 * Holds a rotation's x, y, z and w as plain public fields, and converts to and from Unity's
 * Quaternion through the constructor and the Quaternion property.
 */
using UnityEngine;

public struct BellariaQuaternion
{
    public float x;
    public float y;
    public float z;
    public float w;

    public BellariaQuaternion(Quaternion quaternion) 
    { 
        this.x = quaternion.x;
        this.y = quaternion.y;
        this.z = quaternion.z;
        this.w = quaternion.w;
    }

    /// <summary>
    /// Quaternion is a struct, so the getter returns a new copy each time, and editing that copy
    /// leaves these fields unchanged.
    /// </summary>
    public Quaternion Quaternion
    {
        get
        {
            return new Quaternion(this.x, this.y, this.z, this.w);
        }
        set
        {
            this.x = value.x;
            this.y = value.y;
            this.z = value.z;
            this.w = value.w;
        }
    } 

}
