using System;
using Azure.Tests.Properties;
using FluentAssertions;
using Newtonsoft.Json;
using PhotoGallery.Common;
using Xunit;

namespace Azure.Tests {
  public class QueueTests {
    /// <summary>
    /// Every test here uses this queue, so messages queued or removed by one test are seen by the
    /// others.
    /// </summary>
    private const string QueueName = "send-email";

    [Fact(Skip = "Broken test runner")]
    public void CanConnectToQueue() {
      // The connection string comes from application settings; the built-in default carries no
      // usable account key and needs replacing before these tests can connect.
      string connectionString = Settings.Default.StorageConnectionString;
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
      }
      Console.WriteLine("Successfully disconnected");
    }

    [Fact(Skip = "Broken test runner")]
    public void CanPeekAtQueue() {
      string connectionString = Settings.Default.StorageConnectionString;
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
        var message = accessor.PeekAtQueue(QueueName);
        Console.WriteLine("Peeked message: {0}", JsonUtility.ToJsonPretty(message));
      }

      Console.WriteLine("Successfully disconnected");
    }

    [Fact(Skip = "Broken test runner")]
    public void Dequeue() {
      string connectionString = Settings.Default.StorageConnectionString;
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
        var message = accessor.GetMessage(QueueName);
        Console.WriteLine("Peeked message: {0}", JsonUtility.ToJsonPretty(message));
      }

      Console.WriteLine("Successfully disconnected");
    }

    [Fact(Skip = "Broken test runner")]
    public void CanQueueAndPeekAtMessage() {
      string connectionString = Settings.Default.StorageConnectionString;

      // Queue a message
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
        var message = JsonUtility.ToJson(new { FirstName = "Jim", LastName = "Smith" });
        accessor.InsertIntoQueue(QueueName, message);
        Console.WriteLine("Queued: {0}", message);
      }
      Console.WriteLine("Successfully disconnected");

      // Peek at the message
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");

        // Peeking leaves the message on the queue, so each run of this test adds one message that
        // a later fetch can return.
        var message = accessor.PeekAtQueue(QueueName);
        Console.WriteLine("Peeked message: {0}", JsonUtility.ToJsonPretty(message));
      }

      Console.WriteLine("Successfully disconnected");
    }

    /// <summary>
    /// This test queues a message onto the queue and then attempts to fetch the message.
    /// You must have azure initialized otherwise this test will fail.
    /// </summary>
    [Fact]
    public void CanQueueAndDequeueMessage() {
      string connectionString = Settings.Default.StorageConnectionString;
      // A new Guid per run gives the queued message an id that no earlier message can have.
      var testGuid = Guid.NewGuid();

      // Queue a message
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
        // A message left ahead of this run's own, as CanQueueAndPeekAtMessage leaves one.
        accessor.InsertIntoQueue(QueueName, JsonUtility.ToJson(new { FirstName = "Jim", LastName = "Smith" }));
        var objectToQueue = new TestMessageClass {FirstName = "Jim", LastName = "Smith", Id = testGuid};
        var jsonMessage = JsonUtility.ToJson(objectToQueue);
        accessor.InsertIntoQueue(QueueName, jsonMessage);
        Console.WriteLine("Queued: {0}", jsonMessage);
      }
      Console.WriteLine("Successfully disconnected");

      // Get message off of queue
      using (QueueAccessor accessor = new QueueAccessor(connectionString)) {
        accessor.Connect();
        Console.WriteLine("Successfully connected.");
        // The queue is shared, so messages left by another run or test can be fetched first; the
        // fresh Guid is how the test tells its own message apart, and it takes messages off until
        // its own comes or the queue is empty.
        TestMessageClass message;
        do {
          var queueMessage = accessor.GetMessage(QueueName);
          Console.WriteLine("Fetched message: {0}", JsonUtility.ToJsonPretty(queueMessage));

          // queueMessage.AsString is JSON text like that sent above; deserializing it back to
          // TestMessageClass lets the test compare the Id it carries with the one it generated.
          message = JsonConvert.DeserializeObject<TestMessageClass>(queueMessage.AsString);
        } while (message.Id != testGuid && accessor.PeekAtQueue(QueueName) != null);

        message.Id.Should().Be(testGuid, "Should have dequeued our message.");
      }

      Console.WriteLine("Successfully disconnected");
    }

    private class TestMessageClass {
      public Guid Id { get; set; }
      public string FirstName { get; set; }
      public string LastName { get; set; }
    }
  }
}
