/*
 * Static callback slot raised with a Gesture for clicks in the scene.
 */
using System;
using UnityEngine;

namespace GameEvents.Events
{
	internal static class scene
	{
		public static Action<Gesture> OnClickInScene;
	}
}
