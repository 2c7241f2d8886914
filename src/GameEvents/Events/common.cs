/*
 * Shared static callback slots for stick movement, stick release and role attack.
 */
using System;

namespace GameEvents.Events
{
	internal static class common
	{
		public static Action<float> OnStickMove;

		public static Action<float> OnStickMoveEnd;

		public static Action OnRoleAttack;
	}
}
