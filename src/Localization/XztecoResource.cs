namespace Zalvotia.Ics.Face.Xzteco.Localization
{
    /// <summary>
    /// The module's texts, in XztecoResource.resx beside this class.
    /// </summary>
    public class XztecoResource
    {
    }
}
