/// <summary>
/// Error codes the login server returns (WCGLS2GC). NONE (0) means no error; any other value is
/// shown through the "#*actice_code_error_" text of that number.
/// </summary>
public enum EWCGLS2GCErrCodeType
{
    NONE = 0,
}
