/*
 * Serializable list of texture property names, ending with Other for anything else.
 */
using System;

namespace GARRITIX
{
	[Serializable]
	public enum CommonShaderProperties
	{
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other
	}
}
