/*
 * Chooses between two shadow map modes, Dynamic (0) and Static (1).
 */
using UnityEngine;

public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static
}
