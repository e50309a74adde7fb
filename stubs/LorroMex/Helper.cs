// Replacement of the vendor's helper library LorroMex.Helper: logging, random digits, the items of the
// generated dialogs (auto masks), the global timers and the delegate that fires on quick repeated signals.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace LorroMex.Helper
{
	public delegate void Callback();

	/// <summary>
	/// Keeps the log in memory; the hidden log view shows it.
	/// </summary>
	public static class FmDebug
	{
		public static readonly List<string> Lines = new List<string>();

		public static void Log(string format, params object[] args)
		{
			Lines.Add(string.Format("{0:HH:mm:ss} {1}", DateTime.Now, string.Format(format, args)));
		}

		/// <summary>
		/// Logs with the calling method's name in front, when condition is true.
		/// </summary>
		public static void LogMethod(bool condition, string format, params object[] args)
		{
			if (condition)
				Log("{0}: {1}", new StackFrame(1).GetMethod().Name, string.Format(format, args));
		}
	}

	/// <summary>
	/// Stand-in for the sound output: there is no audio device, so it prints the sound it would play.
	/// </summary>
	public static class FmSoundPlayer
	{
		public static void Play(string soundName)
		{
			Console.WriteLine("Sound: " + soundName);
		}
	}

	public static class FmRandom
	{
		static readonly Random random = new Random();

		public static int Next(int maxValue)
		{
			return random.Next(maxValue);
		}
	}

	/// <summary>
	/// One line of a generated dialog; only editable items take a value.
	/// </summary>
	public class FmAutoMaskItem
	{
		public string Title;
		public string Description;
		public virtual string Text { get; set; } = string.Empty;

		public virtual bool IsEditable
		{
			get { return false; }
		}

		/// <summary>
		/// False when the item takes no such value.
		/// </summary>
		public virtual bool SetValue(string value)
		{
			return false;
		}
	}

	public class FmAutoMaskSliderData : FmAutoMaskItem
	{
		readonly float minValue, maxValue;
		readonly int steps;
		readonly bool wholeNumbers;
		readonly Func<float> getter;
		readonly Action<float> setter;
		readonly Func<float, string> formatter;

		/// <summary>
		/// steps 0 lets the value move freely between the bounds; wholeNumbers rounds it.
		/// </summary>
		public FmAutoMaskSliderData(string title, string description, float minValue, float maxValue, int steps, bool wholeNumbers,
									Func<float> getter, Action<float> setter, Func<float, string> formatter)
		{
			this.Title = title;
			this.Description = description;
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.steps = steps;
			this.wholeNumbers = wholeNumbers;
			this.getter = getter;
			this.setter = setter;
			this.formatter = formatter;
		}

		public override bool IsEditable
		{
			get { return true; }
		}

		/// <summary>
		/// Takes the value within the bounds, on the nearest step.
		/// </summary>
		public override bool SetValue(string value)
		{
			float v;
			if (!float.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
				return false;
			v = Math.Clamp(v, minValue, maxValue);
			if (steps > 0)
			{
				float step = (maxValue - minValue) / steps;
				v = minValue + (float)Math.Round((v - minValue) / step) * step;
			}
			if (wholeNumbers)
				v = (float)Math.Round(v);
			setter(v);
			return true;
		}

		public override string Text
		{
			get { return formatter(getter()); }
		}
	}

	public class FmAutoMaskCheckBoxData : FmAutoMaskItem
	{
		readonly Func<bool> getter;
		readonly Action<bool> setter;

		public FmAutoMaskCheckBoxData(string title, string description, Func<bool> getter, Action<bool> setter)
		{
			this.Title = title;
			this.Description = description;
			this.getter = getter;
			this.setter = setter;
		}

		public override bool IsEditable
		{
			get { return true; }
		}

		public override bool SetValue(string value)
		{
			setter(value == "1" || value == "on" || value == "true");
			return true;
		}

		public override string Text
		{
			get { return getter() ? LocCommon.Translated.Yes : LocCommon.Translated.No; }
		}
	}

	/// <summary>
	/// The items of a generated dialog or summary, in the order added.
	/// </summary>
	public class FmAutoMaskCollection
	{
		public readonly List<FmAutoMaskItem> Items = new List<FmAutoMaskItem>();

		public void Add(FmAutoMaskItem item)
		{
			Items.Add(item);
		}

		public void AddInt(string title, int value)
		{
			Add(new FmAutoMaskItem { Title = title, Text = value.ToString() });
		}

		public void AddFloat(string title, float value, int numDigits)
		{
			Add(new FmAutoMaskItem { Title = title, Text = value.ToString("F" + numDigits) });
		}

		public void AddPercent(string title, float percent, int numDigits)
		{
			Add(new FmAutoMaskItem { Title = title, Text = percent.ToString("F" + numDigits) + " %" });
		}

		public void AddSeparator()
		{
			Add(new FmAutoMaskItem { Title = "----------" });
		}

		public void AddEmptySeparator()
		{
			Add(new FmAutoMaskItem { Title = string.Empty });
		}

		/// <summary>
		/// One line an item, editable ones numbered from 1 and followed by their description.
		/// </summary>
		public string GetText()
		{
			List<string> lines = new List<string>();
			int number = 0;
			foreach (FmAutoMaskItem item in Items)
			{
				string line = string.IsNullOrEmpty(item.Text) ? item.Title : item.Title + ": " + item.Text;
				lines.Add(item.IsEditable ? string.Format("{0}. {1}\n   {2}", ++number, line, item.Description) : line);
			}
			return string.Join("\n", lines);
		}

		public FmAutoMaskItem GetEditableItem(int number)
		{
			return Items.Where(item => item.IsEditable).ElementAtOrDefault(number - 1);
		}
	}

	/// <summary>
	/// One-shot timers on stopwatches; TriggerTimerCallbacks, called at the fixed step, runs those that are due.
	/// Pause stops every stopwatch, so the timers go on where they were after Resume.
	/// </summary>
	public static class FmGlobalStopwatchCollection
	{
		class Timer
		{
			public Stopwatch Watch;
			public double Seconds;
			public Callback Callback;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static bool paused;

		public static void Add(float seconds, Callback callback)
		{
			Timer timer = new Timer { Watch = new Stopwatch(), Seconds = seconds, Callback = callback };
			if (!paused)
				timer.Watch.Start();
			timers.Add(timer);
		}

		public static void Clear()
		{
			timers.Clear();
		}

		public static void Pause()
		{
			paused = true;
			timers.ForEach(timer => timer.Watch.Stop());
		}

		public static void Resume()
		{
			paused = false;
			timers.ForEach(timer => timer.Watch.Start());
		}

		public static void TriggerTimerCallbacks()
		{
			foreach (Timer timer in timers.ToList())
			{
				if (timer.Watch.Elapsed.TotalSeconds >= timer.Seconds && timers.Remove(timer))
					timer.Callback();
			}
		}
	}

	/// <summary>
	/// Calls its action when Signal comes numSignals times within the time window.
	/// </summary>
	public class FmDelegateCaller
	{
		readonly TimeSpan window;
		readonly int numSignals;
		readonly Action action;
		readonly Queue<DateTime> signals = new Queue<DateTime>();

		public FmDelegateCaller(TimeSpan window, int numSignals, Action action)
		{
			this.window = window;
			this.numSignals = numSignals;
			this.action = action;
		}

		public void Signal()
		{
			DateTime now = DateTime.UtcNow;
			signals.Enqueue(now);
			while (now - signals.Peek() > window)
				signals.Dequeue();
			if (signals.Count >= numSignals)
			{
				signals.Clear();
				action();
			}
		}
	}
}
