/*
 * Shows short text messages one at a time in an animated panel; the static AddNotification calls
 * do nothing while no Notification exists. The first message opens the panel at once, and later
 * ones wait in the queue. When the current message's time runs out, Update swaps in the next one
 * with a Highlight trigger, or closes the panel if the queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class NotificationMessage {
  public string message;
  public float displayDuration;

  public NotificationMessage(string msg, float duration) {
    this.message = msg;
    this.displayDuration = duration;
  }
}

public class Notification : MonoBehaviour {

  public static Notification Instance;

  public Text text;
  public Animator anim;

  /// <summary>
  /// Seconds a message stays visible when no duration is given.
  /// </summary>
  float displayDuration = 2f;
  float currDuration = 0f;
  bool isOpen = false;
  Queue<NotificationMessage> notifications = new Queue<NotificationMessage>();

  public static void AddNotification(string aText) {
    if (Instance != null) {
      Instance.SetNotification(aText);
    }
  }

  public static void AddNotification(string aText, float aDuration) {
    if (Instance != null) {
      Instance.SetNotification(aText, aDuration);
    }
  }

  void Awake() {
    Instance = this;
  }

  void Update() {
    if (isOpen == false) {
      return;
    }
    currDuration -= Time.deltaTime;
    if (currDuration <= 0f) {
      if (notifications.Count > 0) {
        anim.SetTrigger("Highlight");
        NotificationMessage msg = notifications.Dequeue();
        text.text = msg.message;
        currDuration = msg.displayDuration;
      } else {
        currDuration = 0f;
        anim.SetTrigger("Close");
        isOpen = false;
      }
    }
  }

  void SetNotification(string aText) {
    SetNotification(aText, displayDuration);
  }

  void SetNotification(string aText, float duration) {
    notifications.Enqueue(new NotificationMessage(aText, duration));
    // A count of 1 after enqueueing means the queue was empty, and currDuration is 0 only before
    // the first message and after a close, so the message shows at once only when the panel is
    // idle.
    if (notifications.Count == 1) {
      if (currDuration == 0f) {
        NotificationMessage msg = notifications.Dequeue();
        text.text = msg.message;
        currDuration = msg.displayDuration;
        anim.SetTrigger("Open");
        isOpen = true;
      }
    }

  }

}
