/*
 * A Unity property attribute, allowed only on fields, that carries a method name and a button
 * width.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{

    /// <summary>
    /// This is static and writable, so a change reaches only attributes built afterwards, because
    /// each one copies it when constructed.
    /// </summary>
    public static float kDefaultButtonWidth = 150;

    public readonly string MethodName;

    private float _buttonWidth = kDefaultButtonWidth;

    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }


    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
