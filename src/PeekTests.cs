using Azure.Tests.Properties;
using FluentAssertions;
using PhotoGallery.Common;
using Xunit;

namespace Azure.Tests {
  public class PeekTests {
    /// <summary>
    /// A queue of this class's own: xunit runs test classes side by side.
    /// </summary>
    private const string QueueName = "peek-test";

    [Fact]
    public void PeekedMessageStaysOnQueueUntilFetched() {
      using (QueueAccessor accessor = new QueueAccessor(Settings.Default.StorageConnectionString)) {
        accessor.Connect();
        accessor.InsertIntoQueue(QueueName, "peek me");
        accessor.PeekAtQueue(QueueName).AsString.Should().Be("peek me");
        accessor.GetMessage(QueueName).AsString.Should().Be("peek me");
        accessor.GetMessage(QueueName).Should().BeNull();
      }
    }
  }
}
