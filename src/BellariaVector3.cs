/*
 * Holds a vector's x, y and z as plain public fields, and converts to and from Unity's Vector3
 * through the constructor and the Vector3 property.
 */
using UnityEngine;

public struct BellariaVector3 
{
    public float x;
    public float y;
    public float z;

    public BellariaVector3(Vector3 vector)
    {
        this.x = vector.x;
        this.y = vector.y;
        this.z = vector.z;
    }

    public Vector3 Vector3
    {
        get
        {
            return new Vector3(this.x, this.y, this.z);
        }
        set
        {
            this.x = value.x;
            this.y = value.y;
            this.z = value.z;
        }
    }

}
