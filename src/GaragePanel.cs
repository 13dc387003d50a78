/*
 * An empty MonoBehaviour declaring no fields or methods of its own.
 */
using UnityEngine;

public class GaragePanel : MonoBehaviour
{
}
