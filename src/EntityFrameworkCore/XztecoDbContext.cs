/*
 * Gives the app services their three tables; each property returns the context's set for that
 * type, whose Id is the key by convention.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Face.Xzteco.Custs;
using Zalvotia.Ics.Face.Xzteco.Devs;
using Zalvotia.Ics.Face.Xzteco.Files;

namespace Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore
{
    public class XztecoDbContext(DbContextOptions<XztecoDbContext> options) : DbContext(options)
    {
        public DbSet<XztecoCust> XztecoCusts => Set<XztecoCust>();
        public DbSet<XztecoDevCust> XztecoDevCusts => Set<XztecoDevCust>();
        public DbSet<XztecoFile> XztecoFiles => Set<XztecoFile>();
    }
}
