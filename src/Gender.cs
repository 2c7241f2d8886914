/*
 * Gender values, with UNKNOW first so it is the default 0.
 */
using UnityEngine;

public enum Gender
{
	UNKNOW,
	MALE,
	FEMALE
}
