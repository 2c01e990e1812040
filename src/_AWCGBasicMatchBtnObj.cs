/// <summary>
/// Defines what each match-button handler must supply: its match type, countdowns for the open and
/// closed states, lock and forbidden checks, an open test and click behaviour. getLockFunc maps
/// each of the four known match types to its unlock function, and any other type gives NONE. The
/// handlers' getLockState implementations pass this value to the unlock manager.
/// </summary>
public abstract class _AWCGBasicMatchBtnObj
{
    public abstract EWCGMatchingType    matchType
    {
        get;
    }

    public abstract int                 getCloseDuration();

    public abstract int                 getOpenDuration();

    public          EWCGLockFuncType    getLockFunc()
    {
        switch ( matchType )
        {
        case EWCGMatchingType.LABER_1VS1:
                    return EWCGLockFuncType.QUALIFYING_1V1;

        case EWCGMatchingType.LABER_2VS2:
                    return EWCGLockFuncType.QUALIFYING_2V2;

        case EWCGMatchingType.LABER_3VS3:
                    return EWCGLockFuncType.QUALIFYING_3V3;

        case EWCGMatchingType.EQUITABALE_1VS1:
                    return EWCGLockFuncType.EQUITABLE_ARENA;

        default:
                return EWCGLockFuncType.NONE;
        }
    }

    public abstract void                OnBtnClicked( bool _directEnterMatch );

    public abstract EWCGUnlockType      getLockState();

    public abstract bool                isForbidden();

    public abstract bool                isOpen();
}
