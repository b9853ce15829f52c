// Stand-in for ABP's Volo.Abp.ObjectMapping: the object mapper, handed on to Mapster.
using Mapster;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
    }

    public class MapsterObjectMapper : IObjectMapper
    {
        public TDestination Map<TSource, TDestination>(TSource source) => source.Adapt<TDestination>();
    }
}
