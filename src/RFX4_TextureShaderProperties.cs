/// <summary>
/// Texture property names, in this order from _MainTex to _EmissionTex.
/// </summary>
public enum RFX4_TextureShaderProperties
{
	_MainTex,
	_DistortTex,
	_Mask,
	_Cutout,
	_CutoutTex,
	_Bump,
	_BumpTex,
	_EmissionTex
}
