/*
 * Stores and reads people through the shared XztecoDbContext, mapping between XztecoCust rows and
 * the DTOs with Mapster by matching property names. Each method works on the context given for its
 * scope and saves at once, so one call is one database write. The create and update forms share
 * CreateXztecoCustDto, which has no Id, so the row key comes from the database on create and from
 * the id argument on update.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Face.Xzteco.Custs.Dtos;
using Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore;

namespace Zalvotia.Ics.Face.Xzteco.Custs.Dtos
{
    /// <summary>
    /// The values the person form carries; an update changes these and no others.
    /// </summary>
    public class CreateXztecoCustDto
    {
        public string CustName { get; set; }
        public int CustSex { get; set; }
        public string CardNo { get; set; }
        public long FaceId { get; set; }
    }

    public class XztecoCustDto : EntityDto<long>
    {
        public string CustName { get; set; }
        public int CustSex { get; set; }
        public string CardNo { get; set; }
        public long FaceId { get; set; }
    }
}

namespace Zalvotia.Ics.Face.Xzteco.Custs
{
    /// <summary>
    /// A person known to the devices. FaceId is the id of the XztecoFile holding the face photo.
    /// </summary>
    public class XztecoCust
    {
        public long Id { get; set; }
        public string CustName { get; set; }
        public int CustSex { get; set; }
        public string CardNo { get; set; }
        public long FaceId { get; set; }
    }

    public interface IXztecoCustAppService
    {
        Task<XztecoCustDto> GetAsync(long id);
        Task<List<XztecoCustDto>> GetListAsync();
        Task CreateAsync(CreateXztecoCustDto input);
        Task UpdateAsync(long id, CreateXztecoCustDto input);
    }

    public class XztecoCustAppService(XztecoDbContext db) : IXztecoCustAppService
    {
        public async Task<XztecoCustDto> GetAsync(long id)
        {
            return (await db.XztecoCusts.FindAsync(id)).Adapt<XztecoCustDto>();
        }

        public async Task<List<XztecoCustDto>> GetListAsync()
        {
            return (await db.XztecoCusts.ToListAsync()).Adapt<List<XztecoCustDto>>();
        }

        public async Task CreateAsync(CreateXztecoCustDto input)
        {
            // The mapped row has Id 0, so the database assigns the key when it is saved.
            db.XztecoCusts.Add(input.Adapt<XztecoCust>());
            await db.SaveChangesAsync();
        }

        public async Task UpdateAsync(long id, CreateXztecoCustDto input)
        {
            // Mapster copies the four DTO values onto the tracked row in place; the change tracker
            // sees them, and SaveChangesAsync writes the changed columns, leaving Id untouched.
            input.Adapt(await db.XztecoCusts.FindAsync(id));
            await db.SaveChangesAsync();
        }
    }
}
