/// <summary>
/// Three result codes with the default values 0, 1 and 2.
/// </summary>
public enum StatusCode
{
    OK,
    ClientError,
    ServerError
}
