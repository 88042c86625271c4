/*
 * Keeps the player's progress and lives in one object that survives scene loads, and stores them
 * through PersistentData.Persister under the slot "1" using a PlayerPrefs strategy. Start hooks
 * OnSave and OnLoad to the persister's BeforeSave and AfterLoad events, loads the slot if it
 * exists, then schedules local reminder notifications. OnSave turns fields and dictionaries into
 * string settings, and OnLoad parses them back with the same keys before running the
 * life-regeneration check. Lives come back one per minutesPerLife minutes up to five, timed by
 * nextvida, where DateTime.MinValue means no timer is running. A purchase reported by
 * ControlInAppFlow holds lives at five.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GA;
using GA.SimpleJSON;
using Facebook;

public class AmyPersistentData : MonoBehaviour
{
	public string nextVidaStringed = string.Empty;
	public bool hasRated = false;
    public int launchedTimes = 0;
    public int lastCronologyMission = -1;
    public int currentMission = -1;
    public int xpToUp = 100;
    public int xp = 0; 
    public int level = 1;
    public int vidas = 5;
    /// <summary>
    /// Time the next life is due. DateTime.MinValue means no regeneration timer is running.
    /// </summary>
    public DateTime nextvida = DateTime.MinValue;
    public bool tutorialDone = false;
    public Dictionary<int,int> estrelas = new Dictionary<int, int>();
    public Dictionary<string,int> estilosDescobertos = new Dictionary<string, int>();
	/// <summary>
	/// Saved as a count plus an indexed list of keys, the same way as estilosDescobertos.
	/// </summary>
	public Dictionary<string,DateTime> bloqueadosPosXEventos = new Dictionary<string, DateTime>();
    private bool hasSendNotificationThisGame = false;
    public bool firstTimePlaying = true;
    public bool firstTimePlayingTimeAttack = true;
    /// <summary>
    /// Earliest time the daily reminders may be scheduled again. It moves one day ahead each time
    /// they are scheduled.
    /// </summary>
    public DateTime lastPushDailyAdded = DateTime.MinValue;
    public DateTime lastPushWeeklyAdded = DateTime.MinValue;
    public DateTime lastShare = DateTime.MinValue;
    public bool facebookOk = false;
    public int minutesPerLife = 10;
    /// <summary>
    /// Collects exceptions caught while loading, so a partial load leaves a record instead of
    /// failing.
    /// </summary>
    public static ArrayList exceptions = new ArrayList();
    public static AmyPersistentData instance;

    /// <summary>
    /// Static, so only the first instance to reach Start becomes the singleton. Later copies
    /// created by reloading a scene destroy themselves.
    /// </summary>
    public static bool loaded = false;
    // Use this for initialization
    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 28;
        // The callback only raises facebookOk. No other Facebook call is made here.
        FB.Init(OnFBInitComplete);
    }

    void OnFBInitComplete()
    {
        facebookOk = true;
    }

    void OnEnable()
    {
        hasSendNotificationThisGame = false;
    }
    
    void Start ()
	{
        // The first instance registers the persistence hooks and loads. Any later one is destroyed
        // before it can touch shared state.
        if(!loaded)
        {
            instance = this;
            PersistentData.Persister.loadScene = false;
            PersistentData.Persister.setStrategy(new PersistentData.PersistStrategyUnityPlayerPrefs());
            loaded = true;
            // The hooks are registered before load("1") so that loading fires OnLoad and fills the
            // fields.
            PersistentData.Persister.AfterLoad += this.OnLoad;
            PersistentData.Persister.BeforeSave += this.OnSave;

            if(PersistentData.Persister.exist("1"))
            {
                PersistentData.Persister.load("1");
            }
        }
        else
        {
            GameObject.Destroy(gameObject);
            return;
        }
        // Counted after loading so the restored launch count is increased rather than overwritten.
        launchedTimes++;
	    prepareLocalPushForNextDay();
	    prepareLocalPushForNextWeek();


	}

	private void prepareLocalPushForNextDay()
	{
	    // On first launch lastPushDailyAdded is DateTime.MinValue, so the comparison passes and
	    // reminders are scheduled.
	    if (DateTime.Compare(DateTime.Now, lastPushDailyAdded) >= 0)
		{
			{
				ELANNotification noti = new ELANNotification();
				noti.message = Translator.text("Voce pode ir ao proximo evento!!");
				noti.title = Translator.text("Amy Monster");
				// Two one-off reminders are scheduled, one after 1 day and one after 3 days.
				noti.delay = 1;
				noti.delayTypeTime = EnumTimeType.DAY;
				noti.repetition = 0; 
				noti.useSound = true;
				noti.useVibration = true;
				noti.fullClassName = "com.unity3d.player.UnityPlayerProxyActivity";
				noti.send();
			}
			
			{
				ELANNotification noti = new ELANNotification();
				noti.message = Translator.text("Voce pode ir ao proximo evento!!");
				noti.title = Translator.text("Amy Monster");
				noti.delay = 3;
				noti.delayTypeTime = EnumTimeType.DAY;
				noti.repetition = 0;
				noti.useSound = true;
				noti.useVibration = true;
				noti.fullClassName = "com.unity3d.player.UnityPlayerProxyActivity";
				noti.send();
			}

			// Pushes the gate one day ahead, so launches within the next 24 hours add no further
			// reminders.
			lastPushDailyAdded = DateTime.Now.AddDays(1);
		}
	}

	private void prepareLocalPushForNextWeek()
	{
		// Same gate as the daily reminders, but with a 7-day reminder and a 7-day gate.
		if (DateTime.Compare(DateTime.Now, lastPushWeeklyAdded) >= 0)
		{
			{
				ELANNotification noti = new ELANNotification();
				noti.message = Translator.text("Voce pode ir ao proximo evento!!");
				noti.title = Translator.text("Amy Monster");
				noti.delay = 7;
				noti.delayTypeTime = EnumTimeType.DAY;
				noti.repetition = 0; 
				noti.useSound = true;
				noti.useVibration = true;
				noti.fullClassName = "com.unity3d.player.UnityPlayerProxyActivity";
				noti.send();
			}

			lastPushWeeklyAdded = DateTime.Now.AddDays(7);
		}
	}
	
	private void OnSave()
	{
		// Every value is written as its ToString text, and OnLoad parses it back from the matching
		// key.
		PersistentData.Persister.setSetting("lastCronologyMission",this.lastCronologyMission.ToString());
        PersistentData.Persister.setSetting("launchedTimes",this.launchedTimes.ToString());
		PersistentData.Persister.setSetting("hasRated",this.hasRated.ToString());
		// Stars are stored per mission as "startAt"+id. OnLoad reads them back only for ids 0
		// through lastCronologyMission.
		foreach(int key in this.estrelas.Keys)
		{
			PersistentData.Persister.setSetting("startAt"+key,estrelas[key].ToString());
		}
        // String-keyed entries are stored as a count, indexed keys and per-key values. For
        // example, styles "a" and "b" give count 2, I0=a, I1=b, then "estilosDescobertosa" and
        // "estilosDescobertosb".
        PersistentData.Persister.setSetting("estilosDescobertosCount",this.estilosDescobertos.Count.ToString());
        int count = 0;
        foreach(string key in this.estilosDescobertos.Keys)
        {
            PersistentData.Persister.setSetting("estilosDescobertosI"+(count++).ToString(),key);
            PersistentData.Persister.setSetting("estilosDescobertos"+key,estilosDescobertos[key].ToString());
        }


        PersistentData.Persister.setSetting("bloqueadosXEventosCount",this.bloqueadosPosXEventos.Count.ToString());
        count = 0;
        foreach(string key in this.bloqueadosPosXEventos.Keys)
        {
            PersistentData.Persister.setSetting("bloqueadosXEventosI"+(count++).ToString(),key);
            PersistentData.Persister.setSetting("bloqueadosXEventos"+key,bloqueadosPosXEventos[key].ToString());
        }


        PersistentData.Persister.setSetting("firstTimePlaying",firstTimePlaying.ToString());
        PersistentData.Persister.setSetting("firstTimePlayingTimeAttack",firstTimePlayingTimeAttack.ToString());
        PersistentData.Persister.setSetting("vidas",vidas.ToString());
        // Dates are written with ToString and read with DateTime.Parse, so both use the current
        // culture's format.
        PersistentData.Persister.setSetting("nextvida",nextvida.ToString());
        PersistentData.Persister.setSetting("lastPushDailyAdded",lastPushDailyAdded.ToString());
        PersistentData.Persister.setSetting("lastPushWeeklyAdded",lastPushWeeklyAdded.ToString());
        PersistentData.Persister.setSetting("tutorialDone",tutorialDone.ToString());
        PersistentData.Persister.setSetting("lastShare",lastShare.ToString());
    }
	
	private void OnLoad()
	{
		// A missing key ends the rest of this block, and later fields keep their current values.
		// The exception goes into exceptions, and the life check below still runs.
		try
		{
			this.lastCronologyMission = int.Parse(PersistentData.Persister.getSetting("lastCronologyMission"));
            this.launchedTimes = int.Parse(PersistentData.Persister.getSetting("launchedTimes"));
			this.hasRated = bool.Parse(PersistentData.Persister.getSetting("hasRated"));

			// The star table is rebuilt from scratch. A mission with no saved entry is logged and
			// skipped.
			this.estrelas = new Dictionary<int, int>();
			for(int i = 0; i <= this.lastCronologyMission; i++)
			{
				try
				{
					estrelas[i] = (int.Parse(PersistentData.Persister.getSetting("startAt"+i)));
				}
				catch(KeyNotFoundException ex)
				{
					Debug.Log(ex.Message);
				}
			}

            int count = int.Parse(PersistentData.Persister.getSetting("estilosDescobertosCount"));
            // Unlike estrelas, this dictionary is not cleared, so loaded entries are merged over
            // any already present.
            for(int i = 0; i < count; i++)
            {
                string key = PersistentData.Persister.getSetting("estilosDescobertosI"+i);
                estilosDescobertos[key] = (int.Parse(PersistentData.Persister.getSetting("estilosDescobertos"+key)));
            }

            count = int.Parse(PersistentData.Persister.getSetting("bloqueadosXEventosCount"));
            for(int i = 0; i < count; i++)
            {
                string key = PersistentData.Persister.getSetting("bloqueadosXEventosI"+i);
                try{
                    // A date that cannot be parsed is recorded and replaced by DateTime.MinValue
                    // instead of stopping the load.
                    bloqueadosPosXEventos[key] = (DateTime.Parse(PersistentData.Persister.getSetting("bloqueadosXEventos"+key)));
                }catch(FormatException e)
                {
			        AmyPersistentData.exceptions.Add(e);
                    bloqueadosPosXEventos[key] = DateTime.MinValue;
                }
            }

            firstTimePlaying = bool.Parse(PersistentData.Persister.getSetting("firstTimePlaying"));
            firstTimePlayingTimeAttack = bool.Parse(PersistentData.Persister.getSetting("firstTimePlayingTimeAttack"));
            vidas = int.Parse(PersistentData.Persister.getSetting("vidas"));
			nextvida = DateTime.Parse(PersistentData.Persister.getSetting("nextvida"));
			lastPushDailyAdded = DateTime.Parse(PersistentData.Persister.getSetting("lastPushDailyAdded"));
			// These three reads pass a default text, so saves without these keys give false or
			// DateTime.MinValue instead of throwing.
			tutorialDone = bool.Parse(PersistentData.Persister.getSetting("tutorialDone", false.ToString()));
			lastPushWeeklyAdded = DateTime.Parse(PersistentData.Persister.getSetting("lastPushWeeklyAdded", DateTime.MinValue.ToString()));
			lastShare = DateTime.Parse(PersistentData.Persister.getSetting("lastShare", DateTime.MinValue.ToString()));
		}
		catch(KeyNotFoundException ex)
		{
			AmyPersistentData.exceptions.Add(ex);
		}

		// Counts the lives earned while the game was closed.
		checkIfNewVidaAvaliable();
	}

	/// <summary>
	/// Schedules a notification for the current life count, then runs the regeneration check to
	/// start or move the timer. With vidas 3 and minutesPerLife 10, the "5 lives" notice is set for
	/// 10*(5-3)=20 minutes. Any other count below five gets the one-life notice after 10 minutes.
	/// </summary>
	public void calculateNextVida()
	{
		// After a purchase, lives are full and the timer is cleared without scheduling anything.
		if(ControlInAppFlow.AlreadyBought())
		{
			this.vidas = 5;
			this.nextvida = DateTime.MinValue;
			return;
		}

		string titleVida = Translator.text("Voce ganhou uma nova vida!!");
		string titleMaisVidas = Translator.text("Voce tem 5 vidas!!!");

		if(this.vidas == 3)
		{
			ELANNotification noti = new ELANNotification();
			noti.message = titleMaisVidas;
			noti.title = Translator.text("Amy Monster");
            noti.delay = (this.minutesPerLife * (5 - this.vidas));
			noti.delayTypeTime = EnumTimeType.MINUTE;
			noti.repetition = 0;
			noti.useSound = true;
			noti.useVibration = true;
			noti.fullClassName = "com.unity3d.player.UnityPlayerProxyActivity";
			noti.send();
		}
		else if(this.vidas < 5)
		{
			ELANNotification noti = new ELANNotification();
			noti.message = titleVida;
			noti.title = Translator.text("Amy Monster");
            noti.delay = this.minutesPerLife;
			noti.delayTypeTime = EnumTimeType.MINUTE;
			noti.repetition = 0; 
			noti.useSound = true;
			noti.useVibration = true;
			noti.fullClassName = "com.unity3d.player.UnityPlayerProxyActivity";
			noti.send();
		}
		
		checkIfNewVidaAvaliable();
	}

	/// <summary>
	/// Grants one life for each interval that has passed, calling itself until caught up. Example
	/// with minutesPerLife 10, vidas 2 and nextvida 25 minutes ago: 3 lives (due 15 ago), 4 lives
	/// (due 5 ago), then 5 lives and the timer is cleared.
	/// </summary>
	public void checkIfNewVidaAvaliable()
	{

		if(ControlInAppFlow.AlreadyBought())
		{
			this.vidas = 5;
			return;
		}

		if(this.nextvida.CompareTo(DateTime.MinValue) != 0)
		{
			if(DateTime.Compare(DateTime.Now, this.nextvida) >= 0)
			{
				this.vidas++;
				if(this.vidas < 5)
				{
	                // The interval is added to the old due time rather than to now, so time
	                // already passed counts toward the next life.
	                this.nextvida = this.nextvida.AddMinutes(this.minutesPerLife);
					this.checkIfNewVidaAvaliable();
				}
				else{
					this.nextvida = DateTime.MinValue;
				}
			}
		}
		else if(this.vidas < 5)
		{
			// No timer is running but lives are short, so a new one starts from now.
			this.nextvida = DateTime.Now.AddMinutes(this.minutesPerLife);
		}
		else
		{
			this.nextvida = DateTime.MinValue;
		}
		
	}

	
	/// <summary>
	/// Lives stop at zero. The timer is updated and the data saved right away, so a loss is kept
	/// even if the app closes.
	/// </summary>
	public void perdeuVida()
	{
		if(!ControlInAppFlow.AlreadyBought())
		{
			if(this.vidas > 0)
			{
				this.vidas--;
			}
			this.calculateNextVida();
			this.save();
		}
		else
		{
			nextvida = DateTime.MinValue;
			vidas = 5;
		}
	}
	
	/// <summary>
	/// Any exception from the persister is caught here and not passed on to callers.
	/// </summary>
	public void save()
	{
        try
        {
		    PersistentData.Persister.save("1");
        }
        catch(Exception)
        {
        }
	}
}
