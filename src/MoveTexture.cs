/*
 * Scrolls the renderer's material texture sideways by adding speed times the frame time to an
 * offset every frame.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using Il2CppDummyDll;

[Token(Token = "0x2000159")]
public class MoveTexture : MonoBehaviour
{
	[Token(Token = "0x4000658")]
	[FieldOffset(Offset = "0x18")]
	public float speed;

	[Token(Token = "0x4000659")]
	[FieldOffset(Offset = "0x1C")]
	private float offset;

	[Token(Token = "0x60008A4")]
	[Address(RVA = "0x818398", Offset = "0x818398", VA = "0x818398")]
	private void Update()
	{
		// The step does not depend on frame rate: at speed 0.5 the offset rises by 0.5 each
		// second, whatever the frame rate.
		this.offset += this.speed * Time.deltaTime;
		base.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(this.offset, 0f);
	}
}
