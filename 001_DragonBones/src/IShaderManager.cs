/// <summary>
/// Contract that looks up a UnityEngine Shader by its name through Find.
/// </summary>
public interface IShaderManager
{

	UnityEngine.Shader Find(string shaderName);
}
