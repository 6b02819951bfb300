/*
 * Lists the four attachment kinds, declared with lower-case member names.
 */
namespace Spine
{
	public enum AttachmentType
	{
		region, boundingbox, mesh, skinnedmesh
	}
}
