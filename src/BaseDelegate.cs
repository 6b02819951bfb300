/*
 * Declares two callback delegate types: one with no arguments, and one taking a single string
 * argument.
 */
using UnityEngine;


public delegate void BaseDelegate();
public delegate void CYCallbackDelegate(string jsonParam);
