/*
 * Marker attribute whose constructor takes a type and stores nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}
