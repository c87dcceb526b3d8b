using Xunit;

namespace TelleTo.Tests
{
    /// <summary>
    /// Every test class shares one ServicioFixture.
    /// </summary>
    [CollectionDefinition("Servicio")]
    public class ServicioCollection : ICollectionFixture<ServicioFixture>
    {
    }
}
