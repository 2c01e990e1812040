/*
 * Battle event kinds with explicit values 0 to 12 and no gaps; ATTACKED, being zero, is the
 * default value.
 */
using UnityEngine;

public enum EWCGEventType
{
	ATTACKED = 0
		, IMPORTANT_ATTACKED = 1
		, MINERAL_OCCUPIED = 2
		, VIEW_ENEMY = 3
		, ALLY_ATTACKED = 4
		, HERO_KILLED = 5
		, HERO_DEAD = 6
		, HERO_UNLOCKED = 7
		, HERO_RELIVE = 8
		, BUILDING_3DOPERATION = 9
		, UNIT_PRODUCED		= 10
		, UNIT_RECYLE		= 11
		, NORMAL_BEKILL		= 12
}
