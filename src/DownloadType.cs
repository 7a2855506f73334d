/// <summary>
/// Two download kinds, None and Unknown, with no other values.
/// </summary>
public enum DownloadType
{
	None,
	Unknown
}
