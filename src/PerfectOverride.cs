/*
 * Serializable holder for a reference orthographic size and pixels-per-unit value.
 */
using UnityEngine;
using System;


[System.Serializable]
public class PerfectOverride
{
    public int referenceOrthographicSize;
    public float referencePixelsPerUnit;
}
