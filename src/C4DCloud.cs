using System;

namespace C4D_App
{
	/// <summary>
	/// A sample from the C4D instrument.
	/// 
	/// A sample from the C4D consists of
	/// 
	/// 1) The time at which the sample was taken. This is defined by the timestamp in the OS that was in use
	/// when the sample was taken, so it is vulnerable to manipulation if the system clock were changed
	/// while the reading was being taken.
	/// 
	/// 2) The change in capacitance when the reading was taken. This is itself a number with several different
	/// possible interpretations, for example we may wish to compare change in frequency, which shows up as
	/// a change in period or time delay, or we may wish to compare as a change in capacitance based on a
	/// calculation that depends on frequency. C4D includes circuitry and laboratory calibration techniques
	/// that allow us to calculate the value in a couple of units, but we want to work with this value in the
	/// context of the operating conditions and settings that were in force at the time.
	/// 
	/// 3) The settings in force when the sample was taken. This includes parameters like the version of the
	/// C4D firmware, the operating frequency and amplitude of the signal, the phase of the IQ demodulation circuitry,
	/// the autogain and filtering modes, and so on. This is a settings snapshot that can be compared to other
	/// settings snapshots for use in identifying sample conditions that may affect the state of the instrument or
	/// the sample being measured.
	/// </summary>
	[Serializable]
	public class Sample
    {
		public DateTime? When { get; set; }
		public double Delta { get; set; }
		public double Raw { get; set; }
		/// <summary>
		/// Settings is a plain public field, so it is shared by reference unless it is copied, as
		/// the ProfilerSample copy constructor does.
		/// </summary>
		public C4DSettings Settings;

        public Sample(DateTime? when, double d, double r, C4DSettings s)
		{
			When = when;
			Delta = d;
			Raw = r;
			Settings = s;
		}

		public Sample()
		{
		}
	}

	/// <summary>
	/// A Sample is a single datum from the instrument. A SampleList is just a list of them.
	/// </summary>
	[Serializable]
	public class SampleList : System.Collections.Generic.List<Sample>
	{
		public SampleList(){}
	}

	/// <summary>
	/// The instrument operates with certain settings. A C4DSettings holds all the settings the instrument is
	/// using when it takes a sample. These will be stored with the Sample.
	/// </summary>
	[Serializable]
	public class C4DSettings
	{
		public int Frequency { get; set; }
		public int Amplitude { get; set; }
		public bool HG { get; set; }
		public double Offset { get; set; }
		public int Gain { get; set; }

		/// <summary>
		/// Clone/copy constructor
		/// </summary>
		public C4DSettings(C4DSettings o)
		{
			Frequency = o.Frequency;
			Amplitude = o.Amplitude;
			HG = o.HG;
			Offset = o.Offset;
			Gain = o.Gain;
		}

		public C4DSettings(int f, int a, bool hg, double o, int g)
		{
			Frequency = f;
			Amplitude = a;
			HG = hg;
			Offset = o;
			Gain = g;
		}

		public C4DSettings()
		{
		}
	}

	/// <summary>
	/// A ProfilerSample specifies conditions to use in running the profiler, and also includes a flag indicating
	/// whether the profiler run at this group of conditions is complete. The purpose of the profiler is to generate
	/// a set of readings corresponding to a bunch of combinations of conditions, provide statistics on the readings,
	/// and (in the future) store them for later use.
	/// 
	/// This is a subclass of Sample strictly so that the derived class can be serialized and saved to disk as profile
	/// data. A ProfilerSample is similar but includes a completion flag and can be used to describe a set of conditions
	/// whether a corresponding reading has been taken or not.
	/// </summary>
	[Serializable]
	public class ProfilerSample : Sample
	{
		public bool Done { get; set; }

		/// <summary>
		/// Clone/copy constructor
		/// </summary>
		public ProfilerSample(ProfilerSample o) : base(o.When, o.Delta, o.Raw, o.Settings)
		{
			// The base constructor stored o.Settings by reference, so a fresh copy replaces it
			// here; without it the clone and the original would share one settings object and
			// editing one would change both.
			Settings = new C4DSettings(o.Settings);
			Done = o.Done;
		}

		/// <summary>
		/// A planned point that has not been measured yet: no time, zero readings, offset 0 and
		/// gain 1, with only frequency, amplitude and HG chosen. Done is left at its default of
		/// false.
		/// </summary>
		public ProfilerSample(int f, int a, bool hg) : base(null, 0, 0, new C4DSettings(f, a, hg, 0, 1))
		{
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor on every type it reads back,
		/// which is why Sample, C4DSettings and this class each have one.
		/// </summary>
		public ProfilerSample()
		{
			Done = false;
		}
	}

	/// <summary>
	/// A profile is a set of points to "profile" i.e., a set of conditions to measure.
	/// </summary>
	[Serializable]
	public class ProfilerPlan : System.Collections.Generic.List<ProfilerSample>
	{
		public ProfilerPlan(){}
	}

	/// <summary>
	/// The C4DProfile contains lists of samples used during profiler runs. One list is for the C sample
	/// and we can store a second list so that we can replicate a set of conditions we want to use in testing.
	/// </summary>
	[Serializable]
	public class C4DProfile
	{
		public ProfilerPlan A;
		public ProfilerPlan B;

		/// <summary>
		/// Is there anything in the profile at all? The profile is empty unless some sample in A or B
		/// has been completed.
		/// </summary>
		public bool Empty
		{
			get
			{
				// A is never null after construction or Clear, so it is read without a check; B is
				// null after Clear and must be tested before it is read.
				foreach (ProfilerSample s in A)
					if (s.Done)
						return false;

				if (B == null)
					return true;

				foreach (ProfilerSample s in B)
					if (s.Done)
						return false;

				return true;
			}
		}

		public void Clear()
		{
			A = new ProfilerPlan();
			B = null;
		}

		public C4DProfile()
		{
			Clear();
		}

		/// <summary>
		/// Starts a new A and keeps B, so a stored second list survives from one run to the next.
		/// Clear resets both.
		/// </summary>
		public void NewRun()
		{
			A = new ProfilerPlan();
		}

		/// <summary>
		/// Read the named file, deserialize the members.
		/// </summary>
		static public C4DProfile CreateFromFile(string filename)
		{
			// A missing file gives null rather than an exception, so callers must check for null,
			// for example on first run before anything has been saved.
			if (!System.IO.File.Exists(filename))
				return null;

			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreWhitespace = true;
			System.Xml.XmlReader reader = System.Xml.XmlReader.Create(filename, settings);
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(C4DProfile));
			// The root type must match the one used in SaveToFile, or Deserialize throws. The
			// reader is closed even then, so the file is not left locked.
			C4DProfile p;
			try
			{
				p = (C4DProfile)serializer.Deserialize(reader);
			}
			finally
			{
				reader.Close();
			}
			reader = null;

			return p;
		}

		/// <summary>
		/// Serialize ourselves to XML then save to the named file
		/// </summary>
		public void SaveToFile(string filename)
		{
			// Creating the folder first lets the first save to a new location succeed, because
			// XmlWriter.Create does not create folders.
			System.IO.DirectoryInfo d = new System.IO.FileInfo(filename).Directory;
			if (!d.Exists)
				d.Create();

			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			settings.Indent = true;
			settings.NewLineOnAttributes = true;
			System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(filename, settings);
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(C4DProfile));
			// Only public fields and properties with public setters are written, so A, B and
			// Settings are saved and Empty is not. If B is null, it is left out of the file.
			serializer.Serialize(writer, this);
			writer.Close();
			writer = null;
		}

	}

	[Serializable]
	public class C4DAppSettings
	{
		public string LastPortUsed { get; set; }

		static public C4DAppSettings CreateFromFile(string filename)
		{
			if (!System.IO.File.Exists(filename))
				return null;

			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreWhitespace = true;
			System.Xml.XmlReader reader = System.Xml.XmlReader.Create(filename, settings);
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(C4DAppSettings));
			// If the file holds no LastPortUsed element, LastPortUsed comes back null. The reader is
			// closed even when the file can't be read, so that Connect can write the file again.
			C4DAppSettings s;
			try
			{
				s = (C4DAppSettings)serializer.Deserialize(reader);
			}
			finally
			{
				reader.Close();
			}
			reader = null;

			return s;
		}

		public void SaveToFile(string filename)
		{
			System.IO.DirectoryInfo d = new System.IO.FileInfo(filename).Directory;
			if (!d.Exists)
				d.Create();

			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			settings.Indent = true;
			settings.NewLineOnAttributes = true;
			System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(filename, settings);
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(C4DAppSettings));
			serializer.Serialize(writer, this);
			writer.Close();
			writer = null;
		}
	}

}
