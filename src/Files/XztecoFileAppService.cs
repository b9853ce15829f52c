/*
 * Saves uploaded files, such as face photos, as rows that hold the bytes themselves, and hands
 * back only the new row's Id.
 */
using Mapster;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore;
using Zalvotia.Ics.Face.Xzteco.Files.Dtos;

namespace Zalvotia.Ics.Face.Xzteco.Files.Dtos
{
    public class CreateUpdateXztecoFileDto
    {
        public string FileName { get; set; }
        public DateTime CreateTime { get; set; }
        public byte[] FileData { get; set; }
    }

    public class XztecoFileDto : EntityDto<long>
    {
    }
}

namespace Zalvotia.Ics.Face.Xzteco.Files
{
    /// <summary>
    /// A stored file, such as a person's face photo.
    /// </summary>
    public class XztecoFile
    {
        public long Id { get; set; }
        public string FileName { get; set; }
        public DateTime CreateTime { get; set; }
        public byte[] FileData { get; set; }
    }

    public interface IXztecoFileAppService
    {
        Task<XztecoFileDto> CreateAsync(CreateUpdateXztecoFileDto input);
    }

    public class XztecoFileAppService(XztecoDbContext db) : IXztecoFileAppService
    {
        public async Task<XztecoFileDto> CreateAsync(CreateUpdateXztecoFileDto input)
        {
            var file = input.Adapt<XztecoFile>();
            db.XztecoFiles.Add(file);
            await db.SaveChangesAsync();
            // SaveChangesAsync has filled in the generated key by now, so the returned Id is the
            // new file's; this is the value a person's FaceId can point at.
            return file.Adapt<XztecoFileDto>();
        }
    }
}
