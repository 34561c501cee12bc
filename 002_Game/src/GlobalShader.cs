/*
 * Caches the shaders found in the SHADER_CONFIG resource by name and serves lookups from that
 * cache; in the editor, Find uses Shader.Find instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalShader : IShaderManager
{
	private Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

	public void Init()
	{
		Engine.Resource resource = Engine.ResourceManager.Instance.GetResource(URLConst.SHADER_CONFIG);
		if (resource != null)
		{
            resource.Reference();
			UnityEngine.Object[] shaderObjs = resource.LoadAll();
			foreach (UnityEngine.Object obj in shaderObjs) {
				Shader shader = obj as Shader;
				if (shader != null)
				{
					// When two shaders share a name, the last one loaded wins.
					shaders[shader.name] = shader;
				}
			}
		}

        // This runs even when the resource was not found.
        Shader.WarmupAllShaders();
	}
	
	public Shader Find(string shaderName)
	{
		if (UnityEngine.Application.isEditor)
		{
			return Shader.Find(shaderName);
		}
        Shader result;
        shaders.TryGetValue(shaderName, out result);
        return result;
	}
}
