/*
 * Keeps the date and minute of the first and the latest greeting card in PlayerPrefs, and unlocks
 * the Loyalty achievement once a card comes at least five days after the first one and less than
 * 1.1 days after the last recorded one.
 */
using UnityEngine;
using System;

public class Achievements {
  static float dayDurationTotal = 5f;
  static float maxDelayDuration = 1.1f;
  public static void SendGreetingCard() {
    DateTime date = DateTime.Now;
    int minFirst = PlayerPrefs.GetInt("A_SGC_FM");
    int hourFirst = PlayerPrefs.GetInt("A_SGC_FH");
    int dayFirst = PlayerPrefs.GetInt("A_SGC_FD");
    int monthFirst = PlayerPrefs.GetInt("A_SGC_FMO");
    int yearFirst = PlayerPrefs.GetInt("A_SGC_FY");

    // GetInt returns 0 for a missing key, so a zero year marks the first card; the first and last
    // stamps both start at now.
    if (yearFirst == 0) {
      PlayerPrefs.SetInt("A_SGC_FM", date.Minute);
      PlayerPrefs.SetInt("A_SGC_FH", date.Hour);
      PlayerPrefs.SetInt("A_SGC_FD", date.Day);
      PlayerPrefs.SetInt("A_SGC_FMO", date.Month);
      PlayerPrefs.SetInt("A_SGC_FY", date.Year);

      PlayerPrefs.SetInt("A_SGC_LM", date.Minute);
      PlayerPrefs.SetInt("A_SGC_LH", date.Hour);
      PlayerPrefs.SetInt("A_SGC_LD", date.Day);
      PlayerPrefs.SetInt("A_SGC_LMO", date.Month);
      PlayerPrefs.SetInt("A_SGC_LY", date.Year);
    } else{
      int minLast = PlayerPrefs.GetInt("A_SGC_LM");
      int hourLast = PlayerPrefs.GetInt("A_SGC_LH");
      int dayLast = PlayerPrefs.GetInt("A_SGC_LD");
      int monthLast = PlayerPrefs.GetInt("A_SGC_LMO");
      int yearLast = PlayerPrefs.GetInt("A_SGC_LY");
      DateTime fDate = new DateTime(yearFirst, monthFirst, dayFirst, hourFirst, minFirst, 0);
      DateTime lDate = new DateTime(yearLast, monthLast, dayLast, hourLast, minLast, 0);

      // Example: first card on day 1 at noon and last on day 5 at noon, with now on day 6 at
      // 10:00, gives 4.9 days since the first, so the last stamp moves to now. On unlock the last
      // stamp is left as it was.
      if ((date - fDate).TotalDays >= dayDurationTotal && (date - lDate).TotalDays < maxDelayDuration) {
        Google.Instance.UnlockAchievement(Google.Loyalty);
      } else {
        PlayerPrefs.SetInt("A_SGC_LM", date.Minute);
        PlayerPrefs.SetInt("A_SGC_LH", date.Hour);
        PlayerPrefs.SetInt("A_SGC_LD", date.Day);
        PlayerPrefs.SetInt("A_SGC_LMO", date.Month);
        PlayerPrefs.SetInt("A_SGC_LY", date.Year);
      }
    }
  }
}
