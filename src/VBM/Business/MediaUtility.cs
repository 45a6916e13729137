using Dapper;
using VBM.Repository;

namespace VBM.Base.Business.MaintainMedia
{
    /// <summary>
    /// The media files (pictures, technical sheets, instructions) that HelperData.SaveMedia stores for an object.
    /// </summary>
    public static class MediaUtility
    {
        public static void AddMedia(string object_type, int object_id, string media_path, bool is_image, string content_type, int content_length, string file_name)
        {
            using (var db = VBMDatabase.Company())
            {
                db.Execute(
                    "INSERT INTO \"Media\" (\"ObjectType\", \"ObjectId\", \"MediaPath\", \"IsImage\", \"ContentType\", \"ContentLength\", \"FileName\") " +
                    "VALUES (@object_type, @object_id, @media_path, @is_image, @content_type, @content_length, @file_name)",
                    new { object_type, object_id, media_path, is_image, content_type, content_length, file_name });
            }
        }
    }
}
