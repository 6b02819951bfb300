/*
 * Names four blend modes, declared with lower-case member names.
 */
namespace Spine
{
	public enum BlendMode
	{
		normal, additive, multiply, screen
	}
}
