using System;
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;

namespace PhotoGallery.Common {
  /// <summary>
  /// Sends and takes messages on the queues of the storage account that a connection string names.
  /// </summary>
  public class QueueAccessor : IDisposable {
    private readonly string connectionString;
    private CloudQueueClient client;

    public QueueAccessor(string connectionString) {
      this.connectionString = connectionString;
    }

    /// <summary>
    /// Opens the storage account and asks its queue service for its properties, so that a bad
    /// connection string or an unreachable service fails here.
    /// </summary>
    public void Connect() {
      client = CloudStorageAccount.Parse(connectionString).CreateCloudQueueClient();
      client.GetServiceProperties();
    }

    public void InsertIntoQueue(string queueName, string message) {
      GetQueue(queueName).AddMessage(new CloudQueueMessage(message));
    }

    /// <summary>
    /// Returns the message at the front of the queue and leaves it there; null when there is none.
    /// </summary>
    public CloudQueueMessage PeekAtQueue(string queueName) {
      return GetQueue(queueName).PeekMessage();
    }

    /// <summary>
    /// Takes the message at the front off the queue and returns it; null when there is none.
    /// </summary>
    public CloudQueueMessage GetMessage(string queueName) {
      CloudQueue queue = GetQueue(queueName);
      CloudQueueMessage message = queue.GetMessage();
      if (message != null) {
        queue.DeleteMessage(message);
      }
      return message;
    }

    public void Dispose() {
      client = null;
    }

    private CloudQueue GetQueue(string queueName) {
      CloudQueue queue = client.GetQueueReference(queueName);
      queue.CreateIfNotExists();
      return queue;
    }
  }
}
