/*
 * Adds no members to NRComponentBase; NavigatorComponentGesture derives from it.
 */
using UnityEngine;
public class NavigatorComponentBase : NRComponentBase
{
}
