/*
 * Assigns people to devices and lists those assignments. An assignment row has its own Id, names
 * the device by serial number and the person by CustId, and CreateAsync copies the person's name,
 * sex, card number and face id onto it at that moment. The list for a device is therefore read
 * from the assignment rows alone, without a join. GetDevSnListAsync derives the set of devices
 * from these same rows.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Face.Xzteco.Devs.Dtos;
using Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore;
using Zalvotia.Ics.Face.Xzteco.Enums;

namespace Zalvotia.Ics.Face.Xzteco.Devs.Dtos
{
    public class CreateXztecoDevCustDto
    {
        public string DevSn { get; set; }
        public long CustId { get; set; }
        public XztecoDevCustEnum Status { get; set; }
    }

    public class XztecoDevCustDto : EntityDto<long>
    {
        public DateTime CreateTime { get; set; }
        public XztecoDevCustEnum Status { get; set; }
        public string CustName { get; set; }
        public int CustSex { get; set; }
        public string CardNo { get; set; }
    }
}

namespace Zalvotia.Ics.Face.Xzteco.Devs
{
    /// <summary>
    /// A person assigned to the device with serial number DevSn, with the person's values copied in.
    /// </summary>
    public class XztecoDevCust
    {
        public long Id { get; set; }
        public string DevSn { get; set; }
        public long CustId { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime LastUpdateTime { get; set; }
        public XztecoDevCustEnum Status { get; set; }
        public string CustName { get; set; }
        public long FaceId { get; set; }
        public int CustSex { get; set; }
        public string CardNo { get; set; }
    }

    public interface IXztecoDevCustAppService
    {
        Task CreateAsync(CreateXztecoDevCustDto input);
        Task<List<XztecoDevCustDto>> GetListAsync(string sn);
        Task<List<string>> GetDevSnListAsync();
    }

    public class XztecoDevCustAppService(XztecoDbContext db) : IXztecoDevCustAppService
    {
        public async Task CreateAsync(CreateXztecoDevCustDto input)
        {
            var cust = await db.XztecoCusts.FindAsync(input.CustId);
            // Mapster fills DevSn, CustId and Status from the input; the person's values are set
            // by hand below because the input does not carry them.
            var devCust = input.Adapt<XztecoDevCust>();
            devCust.CustName = cust.CustName;
            devCust.CustSex = cust.CustSex;
            devCust.CardNo = cust.CardNo;
            devCust.FaceId = cust.FaceId;
            // Both times get the same local clock reading.
            devCust.CreateTime = devCust.LastUpdateTime = DateTime.Now;
            db.XztecoDevCusts.Add(devCust);
            await db.SaveChangesAsync();
        }

        public async Task<List<XztecoDevCustDto>> GetListAsync(string sn)
        {
            // The serial number must match exactly; a device with no assignments gives an empty
            // list. The DTO leaves out DevSn, CustId, FaceId and LastUpdateTime.
            return (await db.XztecoDevCusts.Where(x => x.DevSn == sn).ToListAsync()).Adapt<List<XztecoDevCustDto>>();
        }

        /// <summary>
        /// The serial numbers of the devices that have people assigned.
        /// </summary>
        public async Task<List<string>> GetDevSnListAsync()
        {
            return await db.XztecoDevCusts.Select(x => x.DevSn).Distinct().ToListAsync();
        }
    }
}
