/// <summary>
/// Logging contract with plain, error, warning and system messages, plus Dispose.
/// </summary>
public interface IRecord
{
	void Log(string msg);

	void LogError(string msg);

	void LogWarn(string msg);

	void LogSys(string msg);

	void Dispose();
}
