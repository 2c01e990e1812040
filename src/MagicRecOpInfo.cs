/*
 * A magic recommendation that reports the MAGIC type; confirming it does nothing here, so only the
 * base class's state tracking and queries apply.
 */
using UnityEngine;

public class MagicRecOpInfo : Actor3DRecOpInfo
{
    public MagicRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team, bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
        : base(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType)
    {

    }

    public override EWCGOperationType OperationType
    {
        get { return EWCGOperationType.MAGIC; }
    }

	public override void comfirmOp()
	{
	}
}
