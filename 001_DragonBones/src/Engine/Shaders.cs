using UnityEngine;

namespace Engine
{
	public class Shaders {
		public static IShaderManager finder;
		// A way to find shaders.  The Shader Manager can be used to    
		// point to different shader search locations    
		// (eg: for a game mod).    
		public static Shader Find( string shaderName ) {        
			Shader shader = null;
            // The finder is tried first; Shader.Find is the fallback when no finder is set or it
            // returns null.
            if (finder != null)
            {
                shader = finder.Find(shaderName);
            }
			if ( shader == null ) {            
				shader = Shader.Find( shaderName );        
			}

			return shader;    
		}
	
		/// <summary>    
		/// Use primary shader manager to refresh all shaders on an object    
		/// hierarchy.    
		/// </summary>    
		/// <param name="kRootGO"></param>    
		public static void RefreshShader( GameObject kRootGO )
        {
            if (kRootGO == null)
            {
                return;
            }

			// True includes inactive children, so hidden objects are refreshed too.
			Renderer[] renderers = kRootGO.GetComponentsInChildren<Renderer>(true);
			for ( int i = 0; i < renderers.Length; i++ ) {            
				if ( renderers[i].materials != null ) {                
					foreach ( Material material in renderers[i].materials ) {                    
						Shader shader = material.shader;                    
						if ( shader != null ) {                        
							Shader newShader = Find(shader.name);                        
							// If no shader of that name is found, the material keeps its current
							// shader.
							if ( newShader != null ) {                            
								// modders may use the original shader, but load it                            
								// from a mod path.                            
								material.shader = newShader;                        
							}                    
						}                
					}            
				}        
			}    
		}
	}
}
