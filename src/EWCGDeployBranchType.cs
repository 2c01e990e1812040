/// <summary>
/// MAIN is 0, and ALL is its own value, 2.
/// </summary>
public enum EWCGDeployBranchType
{
    MAIN,
    DEPUTY,
    ALL
}
