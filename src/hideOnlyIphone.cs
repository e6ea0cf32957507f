/*
 * Adds no behaviour; the class has no members.
 */
using System;

[Serializable]
public class hideOnlyIphone : UnityEngine.MonoBehaviour
{
}
