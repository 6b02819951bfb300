/*
 * Factory contract for skin attachments: the region and mesh kinds take a path as well as a name,
 * while bounding boxes take only a name.
 */
namespace Spine
{
	public interface AttachmentLoader
	{
		RegionAttachment NewRegionAttachment (Skin skin, string name, string path);

		MeshAttachment NewMeshAttachment (Skin skin, string name, string path);

		SkinnedMeshAttachment NewSkinnedMeshAttachment (Skin skin, string name, string path);

		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, string name);
	}
}
