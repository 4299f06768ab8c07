/*
 * Schedules Android local notifications when the app goes to the background and cancels them when
 * it comes back. Awake claims Instance only once per process, using a static flag on
 * PlayerManagment, and keeps that object alive across scene loads. OnApplicationPause passes the
 * pause state to SetWeeklyNotification. On pause, any earlier pair is cleared, then one message is
 * scheduled after RatingCompulsoryTime seconds and, with repeat, a second after
 * LocalNotiTimeAfterWeek seconds. Both notification ids are saved through DatabaseScript so that
 * ClearWeeklyNotification can cancel them on resume.
 */
using System;
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using PhoenixDatabaseKey;

namespace AlneZo
{
    public class PhoenixNotification : MonoBehaviour
    {
        public static PhoenixNotification Instance;


        public void RegisterNotification()
        {

        }

        // Use this for initialization
        void Awake()
        {
            // Static flags survive scene loads, so only the first instance to wake sets Instance
            // and is kept alive; later copies leave Instance pointing at the first.
            if (!PlayerManagment.IsOneTimeNotification)
            {
                PlayerManagment.IsOneTimeNotification = true;

                Instance = this;

                DontDestroyOnLoad(gameObject);
            }
        }

        public void SetWeeklyNotification(bool isClearAndSet)
        {
            if (isClearAndSet)
            {
                // With no leave message set, nothing is cleared or scheduled, so ids saved by an
                // earlier pause stay stored.
                if (PlayerManagment.LocalNotiLeaveMsg == string.Empty)
                {
                    return;
                }
                ClearWeeklyNotification();

                double t_sec = Convert.ToDouble(CommonMonoBehaviour.RatingCompulsoryTime);

                SetNotification(PlayerManagment.LocalNotiLeaveMsg, t_sec,true);
            }
            else
            {
                ClearWeeklyNotification();
            }
        }



        /// <summary>
        /// Unity passes true when the app is paused and false when it resumes, so pausing schedules
        /// reminders and resuming cancels them.
        /// </summary>
        void OnApplicationPause(bool isPause)
        {
            SetWeeklyNotification(isPause);
        }

        public void SetNotification(string notificationMessage, double tim,bool isRepeat)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // SendWithAppIcon returns the id that NotificationManager.Cancel needs later.
                int t_id = NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(tim), PlayerManagment.GameName, notificationMessage, Color.red, NotificationIcon.Bell);
                if (isRepeat)
                {
                    // With repeat, both ids are stored under separate keys so
                    // ClearWeeklyNotification can cancel each one.
                    DatabaseScript.SetData(DatabaseKey.KLocalNotiAndroidId, t_id.ToString());
              
                    double t_SecAfterWeek = Convert.ToDouble(CommonMonoBehaviour.LocalNotiTimeAfterWeek);
                    t_id = NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(t_SecAfterWeek), PlayerManagment.GameName, notificationMessage, Color.red, NotificationIcon.Bell);
                    DatabaseScript.SetData(DatabaseKey.KLocalNotiAndroidWeekId, t_id.ToString());
                }
            }
        }

		void SetData()
        {
            PlayerPrefs.SetString("Value", System.DateTime.Now.Date.ToString("dd/MM/yyyy"));
            PlayerPrefs.Save();
        }

        string GetData()
        {
            return PlayerPrefs.GetString("Value");
        }


        public void ClearWeeklyNotification()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                string t_data = DatabaseScript.GetData(DatabaseKey.KLocalNotiAndroidId);
                // The week id is checked only inside this branch, so it is cancelled only when the
                // first id was also stored, as SetNotification stores them together.
                if (t_data != string.Empty)
                {
                    NotificationManager.Cancel(Convert.ToInt32(t_data));
                    DatabaseScript.SetData(DatabaseKey.KLocalNotiAndroidId, string.Empty);

                    t_data = DatabaseScript.GetData(DatabaseKey.KLocalNotiAndroidWeekId);
                    if (t_data != string.Empty)
                    {
                        NotificationManager.Cancel(Convert.ToInt32(t_data));
                        DatabaseScript.SetData(DatabaseKey.KLocalNotiAndroidWeekId, string.Empty);
                    }
                }
            }
        }

        
    }
}
