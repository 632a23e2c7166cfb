/*
 * Serializable data that pairs a prefab with a local position and local angles.
 */
using System;
using UnityEngine;

[Serializable]
public class InstantiationProperties {
    public GameObject prefab;
    public Vector3 localPos;
    public Vector3 localAngles;
}
