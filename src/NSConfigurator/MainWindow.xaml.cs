/*
 * Finds installed simulators through the registry, lists the aircraft folders under each one, and
 * lets the user choose which of six gauge kinds (kma30, kr165, kx165, kn62, kr87, kt74) an
 * aircraft shows, plus their options and the position and size of a draggable, resizable preview.
 * The constructor runs FSVersion, then GetAircraft for each simulator found, then InitControls.
 * GetAircraft fills a sorted path list per simulator and a config list built by GetNavStax with
 * matching indexes. UI handlers pick the config list of the checked simulator radio and index it
 * with the combo box's SelectedIndex, so combo items, paths and configs must stay aligned. Edits
 * raise the save flag, and Save rewrites every aircraft through SaveNavStax.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Resources;

namespace NAVSTAX_Configuration
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Install folders of the detected simulators, in detection order; sims maps each simulator
		/// slot to an index in this list.
		/// </summary>
		public List<string> sim_paths;
		/// <summary>
		/// Aircraft folder paths per simulator, sorted in GetAircraft; index i here matches index i
		/// of the config list of the same simulator and item i of the combo box.
		/// </summary>
		public List<string> fsxa_aircraft;
		public List<string> fsxse_aircraft;
		public List<string> p3d3_aircraft;
		public List<string> p3d4_aircraft;
		public List<string> p3d5_aircraft;

		/// <summary>
		/// Parsed settings per aircraft, parallel to the path lists above; Save pairs them by
		/// index, so both lists of a simulator must keep the same length and order.
		/// </summary>
		public List<NSConfig> fsxa_config;
		public List<NSConfig> fsxse_config;
		public List<NSConfig> p3d3_config;
		public List<NSConfig> p3d4_config;
		public List<NSConfig> p3d5_config;

		/// <summary>
		/// Five slots in the fixed order of the radio buttons (0 to 4); each holds an index into
		/// sim_paths, or -1 when that simulator was not found.
		/// </summary>
		public int[] sims;

		/// <summary>
		/// Margin and size of NavGrid captured when a drag starts; MouseMove adds the mouse offset
		/// to these instead of to the live margin, so the grid does not drift while it is dragged.
		/// </summary>
		public double StackX = 0;
		public double StackY = 0;
		public double StackW = 0;
		public double StackH = 0;

		/// <summary>
		/// Mouse position relative to DragContainer at mouse-down; every later move is measured
		/// from it.
		/// </summary>
		public Point mstart;

		/// <summary>
		/// Which gauge icon is currently highlighted; the Pressed handlers keep at most one of
		/// these six true, and SwapRadios and the Com2/Nav2/frequency handlers read them to decide
		/// which option to edit.
		/// </summary>
		public bool kma30sel = false;
		public bool kr165sel = false;
		public bool kx165sel = false;
		public bool kn62sel = false;
		public bool kr87sel = false;
		public bool kt74sel = false;

		/// <summary>
		/// Dirty flag raised by every edit and cleared by Save; Exit and Window_Closing ask before
		/// discarding changes only while it is true.
		/// </summary>
		public bool save = false;

		/// <summary>
		/// Win32 ini writer; a null value deletes the key and a null key deletes the whole section,
		/// which SaveNavStax relies on to remove entries.
		/// </summary>
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		/// <summary>
		/// Win32 ini reader; it copies the default into retVal when the section or key is missing,
		/// and the loops here detect a missing key by comparing against that default.
		/// </summary>
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Order matters: the lists must exist before FSVersion and GetAircraft add to them, and
		/// the controls are set up only after all data is loaded. A failure in either stage shows a
		/// message and leaves the window open with whatever was loaded.
		/// </summary>
		public MainWindow()
		{
			InitializeComponent ();

			// Start every simulator as not found; FSVersion overwrites only the slots whose folder
			// exists.
			sims = new int[5];
			for (int i=0; i < 5; i++)
			{
				sims[i] = -1;
			}
			fsxa_aircraft = new List<string>();
			fsxse_aircraft = new List<string>();
			p3d3_aircraft = new List<string>();
			p3d4_aircraft = new List<string>();
			p3d5_aircraft = new List<string>();

			fsxa_config = new List<NSConfig>();
			fsxse_config = new List<NSConfig>();
			p3d3_config = new List<NSConfig>();
			p3d4_config = new List<NSConfig>();
			p3d5_config = new List<NSConfig>();

			// Fills sim_paths and sims; it must run first because GetAircraft indexes sim_paths
			// through sims.
			FSVersion();

			// i is the simulator slot that selects the target list; sims[i] is the position of its
			// folder in sim_paths.
			try
			{
				for (int i = 0; i < 5; i++)
				{
					if (sims[i] != -1)
					{
						GetAircraft(i, sims[i]);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString01() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}

			// InitControls checks a radio and reads the loaded lists, so it runs only after
			// loading has finished.
			try
			{
				InitControls();
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString01() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Registry.GetValue returns defaultValue when the value name is missing and null when the
		/// key itself is missing; with an int T, a null result makes the unboxing cast throw, which
		/// callers catch.
		/// </summary>
		public static T GetValue<T>(string registryKeyPath, string value, T defaultValue = default(T))
		{
			return (T)Registry.GetValue(registryKeyPath, value, defaultValue);
		}

		/// <summary>
		/// Probes each simulator in slot order and appends only folders that exist, so sims slots
		/// get consecutive indexes. For example, if only slots 1 and 3 are found, sims becomes {-1,
		/// 0, -1, 1, -1}. Each probe has its own try block, so one failing lookup does not stop the
		/// others.
		/// </summary>
		public void FSVersion()
		{
			sim_paths = new List<string>();

			// a10 and fsxdeluxe are set from a single registry value and together decide which key
			// the slot 0 and slot 1 paths come from.
			bool a10 = false;
			bool fsxdeluxe = false;
			int paths = 0;

			// FSX-A
			try
			{
				// Value present: fsxdeluxe is true, and a10 is true only when it equals 1. If the
				// key is missing, the cast throws, the empty catch runs, and both flags stay
				// false.
				int activex10isreg = GetValue(StringTable.GetString03(), StringTable.GetString04(), -1);
				if (activex10isreg != -1)
				{
					fsxdeluxe = true;
					if (activex10isreg == 1)
					{
						a10 = true;
					}
				}
			}
			catch (Exception)
			{
				
			}
			// Slot 0 is read from the GetString05 key when the flag value was 1 or was absent;
			// when it was present with another value, that same key is used for slot 1 below
			// instead.
			if (a10 || !fsxdeluxe)
				try
				{
					// A null result means the key or value is absent and the slot stays -1.
					var fsxa10 = GetValue<string>(StringTable.GetString05(), StringTable.GetString06(), null);
					if (fsxa10 != null)
					{
						// The same substring replacement is applied to every path read from the
						// registry before Directory.Exists checks it.
						fsxa10 = fsxa10.Replace(StringTable.GetString07(), StringTable.GetString08());
						if (Directory.Exists(fsxa10))
						{
							sim_paths.Add(fsxa10);
							sims[0] = paths;
							paths++;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(StringTable.GetString09() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
				}
			// FSX-SE
			try
			{
				// Trace: value 1 reads slot 1 from the GetString10 key; value 0 reads it from the
				// GetString05 key; no value leaves fsxse null, so slot 1 stays -1.
				string fsxse = null;
				if (a10)
				{
					fsxse = GetValue<string>(StringTable.GetString10(), StringTable.GetString06(), null);
				}
				else if (fsxdeluxe)
				{
					fsxse = GetValue<string>(StringTable.GetString05(), StringTable.GetString06(), null);
				}
				if (fsxse != null)
				{
					fsxse = fsxse.Replace(StringTable.GetString07(), StringTable.GetString08());
					if (Directory.Exists(fsxse))
					{
						sim_paths.Add(fsxse);
						sims[1] = paths;
						paths++;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString11() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			// P3D V3
			try
			{
				// Slots 2 to 4 each read their own key with no flag dependency and follow the same
				// check-then-append steps.
				var p3dv3 = GetValue<string>(StringTable.GetString12(), StringTable.GetString06(), null);
				if (p3dv3 != null)
				{
					p3dv3 = p3dv3.Replace(StringTable.GetString07(), StringTable.GetString08());
					if (Directory.Exists(p3dv3))
					{
						sim_paths.Add(p3dv3);
						sims[2] = paths;
						paths++;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString13() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			// P3D V4
			try
			{
				var p3dv4 = GetValue<string>(StringTable.GetString14(), StringTable.GetString06(), null);
				if (p3dv4 != null)
				{
					p3dv4 = p3dv4.Replace(StringTable.GetString07(), StringTable.GetString08());
					if (Directory.Exists(p3dv4))
					{
						sim_paths.Add(p3dv4);
						sims[3] = paths;
						paths++;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString15() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			// P3D V5
			try
			{
				var p3dv5 = GetValue<string>(StringTable.GetString16(), StringTable.GetString06(), null);
				if (p3dv5 != null)
				{
					p3dv5 = p3dv5.Replace(StringTable.GetString07(), StringTable.GetString08());
					if (Directory.Exists(p3dv5))
					{
						sim_paths.Add(p3dv5);
						sims[4] = paths;
						paths++;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.GetString17() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Checks the first simulator found in slot order and disables the radios of the others.
		/// The preview grid and all gauge icons are hidden until an aircraft is chosen. SwapRadios
		/// then sets the option controls for the empty gauge selection.
		/// </summary>
		public void InitControls()
		{
			// If no simulator was found, no radio is checked and every list-picking handler falls
			// back to fsxa_config.
			if (sims[0] != -1)
				FsxaRadio.IsChecked = true;
			else if (sims[1] != -1)
				FsxseRadio.IsChecked = true;
			else if (sims[2] != -1)
				P3d3Radio.IsChecked = true;
			else if (sims[3] != -1)
				P3d4Radio.IsChecked = true;
			else if (sims[4] != -1)
				P3d5Radio.IsChecked = true;

			if (sims[0] == -1)
				FsxaRadio.IsEnabled = false;
			if (sims[1] == -1)
				FsxseRadio.IsEnabled = false;
			if (sims[2] == -1)
				P3d3Radio.IsEnabled = false;
			if (sims[3] == -1)
				P3d4Radio.IsEnabled = false;
			if (sims[4] == -1)
				P3d5Radio.IsEnabled = false;

			// Hidden until Combo_Selected or a gauge checkbox shows it for an aircraft that has at
			// least one gauge.
			NavGrid.Visibility = Visibility.Hidden;
			Kma30Icon.Visibility = Visibility.Hidden;
			Kr165Icon.Visibility = Visibility.Hidden;
			Kx165Icon.Visibility = Visibility.Hidden;
			Kn62Icon.Visibility = Visibility.Hidden;
			Kr87Icon.Visibility = Visibility.Hidden;
			Kt74Icon.Visibility = Visibility.Hidden;

			SwapRadios();
		}

		/// <summary>
		/// Builds one aircraft's settings from its ini file at path + GetString22. It scans
		/// numbered keys in section GetString18 from index 0 until a key is missing. Each key whose
		/// value equals GetString23 (case-insensitive) marks a section named GetString19 + index,
		/// whose gauge slots, COM2/NAV2 options, frequency table and geometry are loaded into the
		/// result.
		/// </summary>
		public NSConfig GetNavStax(string path)
		{
			var nscfg = new NSConfig();
			// Default table of 33 channel frequencies: 118 + i * 0.25, so 118.00 at i = 0 and
			// 126.00 at i = 32. The binary file read below overwrites it.
			nscfg.chfreq = new float[33];
			for (int i=0; i < 33; i++)
			{
				nscfg.chfreq[i] = 118f + (i * 0.25f);
			}
			string m = StringTable.GetString08();

			// The loop condition reads m, so iteration continues while the current key exists and
			// stops at the first index returning the default.
			int iter = 0;
			do
			{
				var comvalue = new StringBuilder(255);
				GetPrivateProfileString(StringTable.GetString18(), StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString21(), comvalue, 255, path + StringTable.GetString22());
				m = comvalue.ToString();
				// Only sections tagged with this value are parsed; other entries are skipped, but
				// the scan still moves on to the next index.
				if (m.ToLower() == StringTable.GetString23().ToLower())
				{
					string dir = StringTable.GetString08();
					// Derives the section name used in the shared ini file from the path. For a
					// component "B.C" containing the GetString24 marker with parent "A", dir
					// becomes "A" + GetString25 + "C"; with no dot it is just "A". The loop does
					// not stop early, so the last matching component wins.
					string[] direx = path.Split('\\');
					for (int i = 0; i < direx.Length; i++)
					{
						if (direx[i].ToLower().Contains(StringTable.GetString24()))
						{
							string dn = direx[i - 1];
							string[] dn1 = direx[i].Split('.');
							if (dn1.Length > 1)
							{
								dir = dn + StringTable.GetString25() + dn1[1];
							}
							else
							{
								dir = dn;
							}
						}
					}
					nscfg.isnavstax = true;
					// Reads six gauge slots, 0 to 5; each slot string is checked against the gauge
					// markers in a fixed order and sets at most one flag.
					for (int i = 0; i < 6; i++)
					{
						GetPrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + i.ToString(StringTable.GetString20()), StringTable.GetString21(), comvalue, 255, path + StringTable.GetString22());
						if (comvalue.ToString().Contains(StringTable.GetString27()))
						{
							nscfg.kma30 = true;
						}
						else if (comvalue.ToString().Contains(StringTable.GetString28()))
						{
							nscfg.kx165 = true;
							// Options for kx165 live in the shared ini file GetString31 under
							// section dir; a missing key returns GetString30 and therefore reads
							// as true.
							GetPrivateProfileString(dir, StringTable.GetString29(), StringTable.GetString30(), comvalue, 255, StringTable.GetString31());
							if (comvalue.ToString() == StringTable.GetString30())
								nscfg.kx165com2 = true;
							else
								nscfg.kx165com2 = false;

							GetPrivateProfileString(dir, StringTable.GetString32(), StringTable.GetString30(), comvalue, 255, StringTable.GetString31());
							if (comvalue.ToString() == StringTable.GetString30())
								nscfg.kx165nav2 = true;
							else
								nscfg.kx165nav2 = false;
						}
						else if (comvalue.ToString().Contains(StringTable.GetString33()))
						{
							nscfg.kr165a = true;
							// The kr165 reads pass GetString35 as the default but still compare
							// against GetString30, so a missing key reads as true only if those
							// two strings are equal.
							GetPrivateProfileString(dir, StringTable.GetString34(), StringTable.GetString35(), comvalue, 255, StringTable.GetString31());
							if (comvalue.ToString() == StringTable.GetString30())
								nscfg.kr165com2 = true;
							else
								nscfg.kr165com2 = false;

							GetPrivateProfileString(dir, StringTable.GetString36(), StringTable.GetString35(), comvalue, 255, StringTable.GetString31());
							if (comvalue.ToString() == StringTable.GetString30())
								nscfg.kr165nav2 = true;
							else
								nscfg.kr165nav2 = false;

							// Loads the 33-float channel table from a per-aircraft binary file
							// named from dir; a missing or short file throws and is swallowed, and
							// any floats read before the failure stay in the table.
							try
							{
								BinaryReader readchfreq = new BinaryReader(File.Open(StringTable.GetString37() + dir + StringTable.GetString38(), FileMode.Open));
								for (int j = 0; j < 33; j++)
								{
									nscfg.chfreq[j] = readchfreq.ReadSingle();
								}
								readchfreq.Close();
								readchfreq.Dispose();
							}
							catch
							{

							}
						}
						else if (comvalue.ToString().Contains(StringTable.GetString39()))
						{
							nscfg.kn62 = true;
							GetPrivateProfileString(dir, StringTable.GetString40(), StringTable.GetString30(), comvalue, 255, StringTable.GetString31());
							if (comvalue.ToString() == StringTable.GetString30())
								nscfg.kn62nav2 = true;
							else
								nscfg.kn62nav2 = false;
						}
						else if (comvalue.ToString().Contains(StringTable.GetString41()))
						{
							nscfg.kr87 = true;
						}
						else if (comvalue.ToString().Contains(StringTable.GetString42()))
						{
							nscfg.kt74 = true;
						}
					}

					// Fetches the GetString43 entry as "a,b"; when present, both parts are parsed
					// with the invariant culture and scaled by 640 and 360. For example "0.5,0.25"
					// gives 320 and 90.
					GetPrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString43(), StringTable.GetString21(), comvalue, 255, path + StringTable.GetString22());
					try
					{
						if (comvalue.ToString() != StringTable.GetString21())
						{
							var pos = comvalue.ToString().Split(',');
							if (pos[0] != null)
							{
								nscfg.w = Convert.ToDouble(pos[0], CultureInfo.InvariantCulture) * 640;
								nscfg.h = Convert.ToDouble(pos[1], CultureInfo.InvariantCulture) * 360;
							}

							// The GetString44 entry is parsed and scaled the same way; SaveNavStax
							// divides by the same factors when writing, so a load and save round
							// trip keeps the numbers.
							GetPrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString44(), StringTable.GetString21(), comvalue, 255, path + StringTable.GetString22());
							var origin = comvalue.ToString().Split(',');
							if (origin[0] != null)
							{
								nscfg.x = Convert.ToDouble(origin[0], CultureInfo.InvariantCulture) * 640;
								nscfg.y = Convert.ToDouble(origin[1], CultureInfo.InvariantCulture) * 360;
							}
						}
					}
					catch (Exception ex)
					{
						// A malformed pair, such as a missing comma or a non-number, lands here
						// with the aircraft path in the message; fields assigned before the
						// failure keep their values.
						MessageBox.Show(StringTable.GetString45() + path + StringTable.GetString46() + ex.ToString(), StringTable.GetString02(), MessageBoxButton.OK, MessageBoxImage.Error);
					}
				}
				// Advances even for entries that are not this tool's, so later matching sections
				// are still found.
				iter++;
			}
			while (m != StringTable.GetString21());

			return nscfg;
		}

		/// <summary>
		/// id chooses which simulator's lists receive results; sim is that simulator's index into
		/// sim_paths. Both folders GetString47 and GetString48 must exist, or nothing is added.
		/// Each grandchild folder whose path contains the GetString24 marker is kept unless its ini
		/// file has key GetString50 in section GetString49. The kept paths are sorted, and then one
		/// config per path is built in the same order.
		/// </summary>
		public void GetAircraft(int id, int sim)
		{
			if (Directory.Exists(sim_paths[sim] + StringTable.GetString47()) && Directory.Exists(sim_paths[sim] + StringTable.GetString48()))
			{
				var entries = Directory.GetDirectories(sim_paths[sim] + StringTable.GetString47());
				var addon = Directory.GetDirectories(sim_paths[sim] + StringTable.GetString48());
				for (int i = 0; i < entries.Length; i++)
				{
					// Only the second level is searched: each entry's direct subfolders, not
					// deeper ones.
					var subdir = Directory.GetDirectories(entries[i]);
					foreach (var s in subdir)
					{
						if (s.ToLower().Contains(StringTable.GetString24()))
						{
							var IsAir = new StringBuilder(255);
							// GetPrivateProfileString returns the default when the key is absent,
							// so a folder is accepted only if the key is missing or its value
							// equals that default.
							GetPrivateProfileString(StringTable.GetString49(), StringTable.GetString50(), StringTable.GetString21(), IsAir, 255, s + StringTable.GetString22());
							if (IsAir.ToString() == StringTable.GetString21())
							{
								if (id == 0) fsxa_aircraft.Add(s);
								if (id == 1) fsxse_aircraft.Add(s);
								if (id == 2) p3d3_aircraft.Add(s);
								if (id == 3) p3d4_aircraft.Add(s);
								if (id == 4) p3d5_aircraft.Add(s);
							}
						}
					}
				}
				// The second root is scanned exactly like the first, and its matches join the same
				// list before sorting.
				for (int i = 0; i < addon.Length; i++)
				{
					var subdir = Directory.GetDirectories(addon[i]);
					foreach (var s in subdir)
					{
						if (s.ToLower().Contains(StringTable.GetString24()))
						{
							var IsAir = new StringBuilder(255);
							GetPrivateProfileString(StringTable.GetString49(), StringTable.GetString50(), StringTable.GetString21(), IsAir, 255, s + StringTable.GetString22());
							if (IsAir.ToString() == StringTable.GetString21())
							{
								if (id == 0) fsxa_aircraft.Add(s);
								if (id == 1) fsxse_aircraft.Add(s);
								if (id == 2) p3d3_aircraft.Add(s);
								if (id == 3) p3d4_aircraft.Add(s);
								if (id == 4) p3d5_aircraft.Add(s);
							}
						}
					}
				}
				// Sorting before building the configs keeps each config at the same index as its
				// path; reordering the path list later without the config list would break Save
				// and every UI handler.
				if (id == 0)
				{
					// CompareTo is culture-aware string comparison, so the order is alphabetical
					// under the current culture, not ordinal.
					fsxa_aircraft.Sort((a, b) => a.CompareTo(b));
					foreach (var a in fsxa_aircraft)
					{
						fsxa_config.Add(GetNavStax(a));
					}
				}
				if (id == 1)
				{
					fsxse_aircraft.Sort((a, b) => a.CompareTo(b));
					foreach (var a in fsxse_aircraft)
					{
						fsxse_config.Add(GetNavStax(a));
					}
				}
				if (id == 2)
				{
					p3d3_aircraft.Sort((a, b) => a.CompareTo(b));
					foreach (var a in p3d3_aircraft)
					{
						p3d3_config.Add(GetNavStax(a));
					}
				}
				if (id == 3)
				{
					p3d4_aircraft.Sort((a, b) => a.CompareTo(b));
					foreach (var a in p3d4_aircraft)
					{
						p3d4_config.Add(GetNavStax(a));
					}
				}
				if (id == 4)
				{
					p3d5_aircraft.Sort((a, b) => a.CompareTo(b));
					foreach (var a in p3d5_aircraft)
					{
						p3d5_config.Add(GetNavStax(a));
					}
				}
			}
		}

		/// <summary>
		/// Refills the combo box with display names for the chosen simulator's aircraft, in list
		/// order, so item i corresponds to path i and config i.
		/// </summary>
		public void PopulateList(int id)
		{
			// Creates a detached ComboBox if the named control is still null, so the code below
			// always has an object to fill.
			if (AircraftComboBox == null)
				AircraftComboBox = new ComboBox();
			if (AircraftComboBox != null && AircraftComboBox.Items.Count > 0)
				AircraftComboBox.Items.Clear();

			// An id outside 0 to 4 falls back to the slot 0 list.
			List<string> aircraft = fsxa_aircraft;
			if (id == 0) aircraft = fsxa_aircraft;
			if (id == 1) aircraft = fsxse_aircraft;
			if (id == 2) aircraft = p3d3_aircraft;
			if (id == 3) aircraft = p3d4_aircraft;
			if (id == 4) aircraft = p3d5_aircraft;
			foreach (var a in aircraft)
			{
				// Builds the label the same way GetNavStax and SaveNavStax build dir. One item is
				// added for each path component containing the marker, so a path with two such
				// components would add two items and shift the alignment with the config list.
				var dirs = a.Split('\\');
				for (int i = 0; i < dirs.Length; i++)
				{
					if (dirs[i].ToLower().Contains(StringTable.GetString24()))
					{
						var dir = dirs[i - 1];
						var dirs1 = dirs[i].Split('.');
						if (dirs1.Length > 1)
						{
							AircraftComboBox.Items.Add(dir + StringTable.GetString25() + dirs1[1]);
						}
						else
						{
							AircraftComboBox.Items.Add(dir);
						}
					}
				}
			}
			// Leaves nothing selected, so handlers that need an aircraft skip their work until the
			// user picks one.
			AircraftComboBox.SelectedIndex = -1;
		}

		/// <summary>
		/// Writes one aircraft's settings back. It finds this tool's numbered entry in section
		/// GetString18, or the first free index, then either rewrites that entry's section or
		/// removes it. When ns.isnavstax is false and no entry exists, nothing is written.
		/// </summary>
		public void SaveNavStax(string path, NSConfig ns)
		{
			// Same dir derivation as in GetNavStax, so options are written under the section name
			// they are read from.
			var dir = StringTable.GetString08();
			string[] direx = path.Split('\\');
			for (int i = 0; i < direx.Length; i++)
			{
				if (direx[i].ToLower().Contains(StringTable.GetString24()))
				{
					string dn = direx[i - 1];
					string[] dn1 = direx[i].Split('.');
					if (dn1.Length > 1)
					{
						dir = dn + StringTable.GetString25() + dn1[1];
					}
					else
					{
						dir = dn;
					}
				}
			}

			var ns_iter = StringTable.GetString08();
			int iter = 0;
			bool exists = false;
			// Stops either at the first entry tagged GetString23, leaving iter on it, or at the
			// first missing index. Trace: index 00 foreign and 01 tagged gives iter 1 with exists
			// true; 00 and 01 foreign and 02 missing gives iter 2 with exists false.
			do
			{
				var comvalue = new StringBuilder(255);
				GetPrivateProfileString(StringTable.GetString18(), StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString21(), comvalue, 255, path + StringTable.GetString22());
				ns_iter = comvalue.ToString();
				if (ns_iter.ToLower() == StringTable.GetString23().ToLower())
				{
					exists = true;

				}
				else
				{
					// iter is not advanced on the missing key, so it stays on the free index that
					// a new entry will take.
					if (ns_iter != StringTable.GetString21())
						iter++;
				}

			} while (ns_iter != StringTable.GetString21() && exists == false);

			if (ns.isnavstax)
			{
				// A new entry needs its tag in the index section before its own section is
				// written.
				if (exists == false)
				{
					WritePrivateProfileString(StringTable.GetString18(), StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString23(), path + StringTable.GetString22());
				}
				
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString51(), StringTable.GetString52(), path + StringTable.GetString22());

				// Sum of fixed amounts per enabled gauge; for example kma30 plus kx165 gives 141 +
				// 219 = 360. The same amounts are used as vertical offsets below, so the last
				// gauge ends at this sum.
				double size = ((ns.kma30 == true) ? 141 : 0) + ((ns.kn62 == true) ? 141 : 0) + ((ns.kt74 == true) ? 181 : 0) + ((ns.kr87 == true) ? 143 : 0) + ((ns.kr165a == true) ? 216 : 0) + ((ns.kx165 == true) ? 219 : 0);
				
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString53(), StringTable.GetString54() + size.ToString(StringTable.GetString55()), path + StringTable.GetString22());
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString56(), StringTable.GetString57(), path + StringTable.GetString22());
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString58(), StringTable.GetString59(), path + StringTable.GetString22());
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString60(), StringTable.GetString35(), path + StringTable.GetString22());
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString61(), StringTable.GetString62(), path + StringTable.GetString22());

				// A zero size falls back to 158 by 101 before scaling, so a section is never
				// written with a zero extent.
				if (ns.h == 0) ns.h = 158;
				if (ns.w == 0) ns.w = 101;
				// Inverse of the load scaling: 320 / 640 = 0.5 and 90 / 360 = 0.25, written with
				// the invariant culture so the decimal separator does not depend on the locale.
				var w1 = ns.w / 640;
				var h1 = ns.h / 360;
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString43(), w1.ToString(StringTable.GetString63(), CultureInfo.InvariantCulture) + StringTable.GetString64() + h1.ToString(StringTable.GetString63(), CultureInfo.InvariantCulture), path + StringTable.GetString22());
				var x1 = ns.x / 640;
				var y1 = ns.y / 360;
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString44(), x1.ToString(StringTable.GetString63(), CultureInfo.InvariantCulture) + StringTable.GetString64() + y1.ToString(StringTable.GetString63(), CultureInfo.InvariantCulture), path + StringTable.GetString22());

				// ig is the next free gauge slot key and top is the running offset. Gauges are
				// written in the fixed order kma30, kr165a, kx165, kn62, kr87, kt74. For kma30
				// plus kn62: kma30 goes to slot 0 at offset 0 and kn62 to slot 1 at offset 141.
				int ig = 0;
				int top = 0;

				if (ns.kma30)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString65() + top.ToString(StringTable.GetString66()) + StringTable.GetString67() + dir, path + StringTable.GetString22());
					ig++;
					top += 141;
				}
				if (ns.kr165a)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString68() + top.ToString(StringTable.GetString66()) + StringTable.GetString69() + dir, path + StringTable.GetString22());
					ig++;
					top += 216;

					// The shared-file options are written only for enabled gauges; the kr165
					// values are written as GetString30 for on and GetString35 for off.
					WritePrivateProfileString(dir, StringTable.GetString34(), (ns.kr165com2 == true) ? StringTable.GetString30() : StringTable.GetString35(), StringTable.GetString31());
					WritePrivateProfileString(dir, StringTable.GetString36(), (ns.kr165nav2 == true) ? StringTable.GetString30() : StringTable.GetString35(), StringTable.GetString31());
					try
					{
						// Writes the 33-float channel table; OpenOrCreate does not truncate, and
						// the table is always 33 floats, so an existing file of that length is
						// fully overwritten. Errors are swallowed.
						BinaryWriter writechfreq = new BinaryWriter(File.Open(StringTable.GetString37() + dir + StringTable.GetString38(), FileMode.OpenOrCreate));
						for (int i = 0; i < 33; i++)
						{
							writechfreq.Write(ns.chfreq[i]);
						}
						writechfreq.Close();
						writechfreq.Dispose();
					}
					catch
					{

					}
				}
				if (ns.kx165)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString70() + top.ToString(StringTable.GetString66()) + StringTable.GetString71() + dir, path + StringTable.GetString22());
					ig++;
					top += 219;

					WritePrivateProfileString(dir, StringTable.GetString29(), (ns.kx165com2 == true) ? StringTable.GetString30() : StringTable.GetString35(), StringTable.GetString31());
					WritePrivateProfileString(dir, StringTable.GetString32(), (ns.kx165nav2 == true) ? StringTable.GetString30() : StringTable.GetString35(), StringTable.GetString31());
				}
				if (ns.kn62)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString72() + top.ToString(StringTable.GetString66()) + StringTable.GetString67() + dir, path + StringTable.GetString22());
					ig++;
					top += 141;

					WritePrivateProfileString(dir, StringTable.GetString40(), (ns.kn62nav2 == true) ? StringTable.GetString30() : StringTable.GetString35(), StringTable.GetString31());
				}
				if (ns.kr87)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString73() + top.ToString(StringTable.GetString66()) + StringTable.GetString74() + dir, path + StringTable.GetString22());
					ig++;
					top += 143;
				}
				if (ns.kt74)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + ig.ToString(StringTable.GetString20()), StringTable.GetString75() + top.ToString(StringTable.GetString66()) + StringTable.GetString76() + dir, path + StringTable.GetString22());
					ig++;
					top += 181;
				}
				// Deletes the slot keys left over from a previous save with more gauges, for
				// example slots 2 to 5 when only two gauges are now enabled.
				for (int i = ig; i < 6; i++)
				{
					WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), StringTable.GetString26() + i.ToString(StringTable.GetString20()), null, path + StringTable.GetString22());
				}
			}

			// Removing an entry deletes both its tag in the index section and its whole numbered
			// section; the null key clears the section.
			if (exists == true && ns.isnavstax == false)
			{
				WritePrivateProfileString(StringTable.GetString18(), StringTable.GetString19() + iter.ToString(StringTable.GetString20()), null, path + StringTable.GetString22());
				WritePrivateProfileString(StringTable.GetString19() + iter.ToString(StringTable.GetString20()), null, null, path + StringTable.GetString22());
			}
		}

		/// <summary>
		/// Starts a drag: it records the start point and current geometry, then captures the mouse
		/// so MouseMove keeps firing even when the pointer leaves the grid.
		/// </summary>
		private void NavGrid_MouseDown(object sender, MouseButtonEventArgs e)
		{
			mstart = e.GetPosition(DragContainer);
			StackX = NavGrid.Margin.Left;
			StackY = NavGrid.Margin.Top;
			StackW = NavGrid.Width;
			StackH = NavGrid.Height;
			NavGrid.CaptureMouse();
		}

		/// <summary>
		/// Moves the grid by the offset from mstart and clamps it inside a 551 by 310 area. Each
		/// axis takes the new position when it fits, the far limit (551 − width or 310 − height)
		/// when it overflows that side, and 0 when it is past the near side. Example: width 101,
		/// start x 400, offset +100 gives right edge 601 &gt; 551, so x becomes 450. The clamped
		/// position is also stored in the selected aircraft's config.
		/// </summary>
		private void NavGrid_MouseMove(object sender, MouseEventArgs e)
		{
			if (NavGrid.IsMouseCaptured == true)
			{
				Vector mdiff = Point.Subtract(e.GetPosition(DragContainer), mstart);
				int horc = 0;
				int verc = 0;
				double newx = StackX + mdiff.X;
				double newy = StackY + mdiff.Y;
				double newxr = (StackX + StackW + mdiff.X);
				double newyb = (StackY + StackH + mdiff.Y);
				double newxm = 551 - StackW;
				double newym = 310 - StackH;

				double iws = 0;
				double ihs = 0;

				// A grid wider than 551 triggers both checks; the later one wins, so horc ends as
				// 2 and the grid sits at the far limit.
				if (newx < 0)
				{
					horc = 1;
				}
				if (newxr > 551)
				{
					horc = 2;
				}
				if (newx >= 0 && newxr <= 551)
				{
					horc = 3;
				}
				if (newy < 0)
				{
					verc = 1;
				}
				if (newyb > 310)
				{
					verc = 2;
				}
				if (newy >= 0 && newyb <= 310)
				{
					verc = 3;
				}

				// horc 1 and verc 1 leave iws and ihs at their initial 0, which pins the grid to
				// the near edge.
				if (horc == 3)
				{
					iws = StackX + mdiff.X;
				}
				else if (horc == 2)
				{
					iws = newxm;
				}
				if (verc == 3)
				{
					ihs = StackY + mdiff.Y;
				}
				else if (verc == 2)
				{
					ihs = newym;
				}
				NavGrid.Margin = new Thickness(iws, ihs, 0, 0);

				List<NSConfig> list = fsxa_config;

				if (FsxaRadio.IsChecked == true) list = fsxa_config;
				if (FsxseRadio.IsChecked == true) list = fsxse_config;
				if (P3d3Radio.IsChecked == true) list = p3d3_config;
				if (P3d4Radio.IsChecked == true) list = p3d4_config;
				if (P3d5Radio.IsChecked == true) list = p3d5_config;

				// With no aircraft selected the grid still moves on screen but no config changes;
				// save is raised either way.
				int iter = AircraftComboBox.SelectedIndex;
				if (iter > -1)
				{
					var item = list[iter];
					item.x = iws;
					item.y = ihs;
					list[iter] = item;
				}

				save = true;
			}
		}

		/// <summary>
		/// Ends the drag; after release IsMouseCaptured is false, so MouseMove stops repositioning.
		/// </summary>
		private void NavGrid_MouseUp(object sender, MouseButtonEventArgs e)
		{
			NavGrid.ReleaseMouseCapture();
		}

		/// <summary>
		/// Resizes from the horizontal handle and keeps the height proportional to the enabled
		/// gauges. The weights are 22, 33, 31, 22, 22 and 28, so kma30 plus kn62 gives 44, and
		/// height = width × 44 / 87. A width of 174 then gives a height of 88. Both values are
		/// stored in the selected config.
		/// </summary>
		private void MouseResizeX(object sender, DragDeltaEventArgs e)
		{
			// The width changes even without a selected aircraft; only the proportional height and
			// the stored config need a selection.
			NavGrid.Width = NavGrid.Width + e.HorizontalChange;

			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];

				double size = 0;
				if (list[iter].kma30) size += 22;
				if (list[iter].kr165a) size += 33;
				if (list[iter].kx165) size += 31;
				if (list[iter].kn62) size += 22;
				if (list[iter].kr87) size += 22;
				if (list[iter].kt74) size += 28;

				double m = size / 87;
				NavGrid.Height = NavGrid.Width * m;
				item.w = NavGrid.Width;
				item.h = NavGrid.Height;
				list[iter] = item;
			}
			save = true;
		}

		/// <summary>
		/// Mirror of MouseResizeX for the vertical handle: height moves by the drag, then width =
		/// height × 87 / size. With size 44, a height of 88 gives a width of 174.
		/// </summary>
		private void MouseResizeY(object sender, DragDeltaEventArgs e)
		{
			NavGrid.Height = NavGrid.Height + e.VerticalChange;

			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];

				double size = 0;
				if (list[iter].kma30) size += 22;
				if (list[iter].kr165a) size += 33;
				if (list[iter].kx165) size += 31;
				if (list[iter].kn62) size += 22;
				if (list[iter].kr87) size += 22;
				if (list[iter].kt74) size += 28;

				double m = 87 / size;
				NavGrid.Width = NavGrid.Height * m;
				item.h = NavGrid.Height;
				item.w = NavGrid.Width;
				list[iter] = item;
			}

			save = true;
		}

		/// <summary>
		/// Refreshes StackW at the start of a resize drag; StackH is refreshed the same way below.
		/// </summary>
		private void MouseResizeX_DragStarted(object sender, DragStartedEventArgs e)
		{
			StackW = NavGrid.Width;
		}

		private void MouseResizeY_DragStarted(object sender, DragStartedEventArgs e)
		{
			StackH = NavGrid.Height;
		}

		/// <summary>
		/// Handles the kma30 checkbox; the other five checkbox handlers follow the same steps for
		/// their gauge. It flips the stored flag instead of reading the checkbox, so the stored
		/// state and the box must agree before the event. isnavstax turns on when any gauge is
		/// enabled and off when all six are off. The row layout is rebuilt first, and then the
		/// grid's geometry is copied into the config so the stored height matches the new rows.
		/// </summary>
		private void kma30_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kma30 = !list[iter].kma30;
				if (item.kma30 == true) item.isnavstax = true;
				// Clearing isnavstax here makes SaveNavStax delete the aircraft's entry rather
				// than rewrite it.
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				// The modified item is stored back into its list slot before SetStackPanel, which
				// reads list[iter] to build the rows.
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kma30Icon.Visibility = (list[iter].kma30) ? Visibility.Visible : Visibility.Collapsed;
				// Must run after list[iter] = item so the new flag is counted in the row layout
				// and height.
				SetStackPanel();

				// Only aircraft that still have gauges get the current geometry; turning the last
				// gauge off leaves the old numbers in place, and they are not saved because
				// isnavstax is false.
				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Same flow as kma30_CheckedChanged, applied to kn62 and its icon.
		/// </summary>
		private void kn62_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kn62 = !list[iter].kn62;
				if (item.kn62 == true) item.isnavstax = true;
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kn62Icon.Visibility = (list[iter].kn62) ? Visibility.Visible : Visibility.Collapsed;
				SetStackPanel();

				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Same flow as kma30_CheckedChanged, applied to kr87 and its icon.
		/// </summary>
		private void kr87_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kr87 = !list[iter].kr87;
				if (item.kr87 == true) item.isnavstax = true;
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kr87Icon.Visibility = (list[iter].kr87) ? Visibility.Visible : Visibility.Collapsed;
				SetStackPanel();

				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Same flow as kma30_CheckedChanged, applied to kt74 and its icon.
		/// </summary>
		private void kt74_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kt74 = !list[iter].kt74;
				if (item.kt74 == true) item.isnavstax = true;
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kt74Icon.Visibility = (list[iter].kt74) ? Visibility.Visible : Visibility.Collapsed;
				SetStackPanel();

				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Same flow as kma30_CheckedChanged, applied to kr165a and its icon.
		/// </summary>
		private void kr165_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kr165a = !list[iter].kr165a;
				if (item.kr165a == true) item.isnavstax = true;
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kr165Icon.Visibility = (list[iter].kr165a) ? Visibility.Visible : Visibility.Collapsed;
				SetStackPanel();

				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Same flow as kma30_CheckedChanged, applied to kx165 and its icon.
		/// </summary>
		private void kx165_CheckedChanged(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				item.kx165 = !list[iter].kx165;
				if (item.kx165 == true) item.isnavstax = true;
				if (item.kma30 == false && item.kr165a == false && item.kx165 == false && item.kn62 == false && item.kr87 == false && item.kt74 == false) item.isnavstax = false;
				list[iter] = item;
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;
				Kx165Icon.Visibility = (list[iter].kx165) ? Visibility.Visible : Visibility.Collapsed;
				SetStackPanel();

				if (item.isnavstax)
				{
					item.x = NavGrid.Margin.Left;
					item.y = NavGrid.Margin.Top;
					item.w = NavGrid.Width;
					item.h = NavGrid.Height;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Repopulates the combo box for whichever simulator radio is checked; the list resets to
		/// no selection, so the previous aircraft's index never points into the new simulator's
		/// lists.
		/// </summary>
		private void Sim_CheckedChanged(object sender, RoutedEventArgs e)
		{

			if (FsxaRadio.IsChecked == true)
				PopulateList(0);
			if (FsxseRadio.IsChecked == true)
				PopulateList(1);
			if (P3d3Radio.IsChecked == true)
				PopulateList(2);
			if (P3d4Radio.IsChecked == true)
				PopulateList(3);
			if (P3d5Radio.IsChecked == true)
				PopulateList(4);

		}

		/// <summary>
		/// Shows the chosen aircraft: grid visibility, one icon per enabled gauge, the row layout,
		/// and the stored geometry. SetStackPanel runs before the stored size is applied, so a
		/// saved height overrides the computed row height.
		/// </summary>
		private void Combo_Selected(object sender, SelectionChangedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;

			if (iter > -1)
			{
				if (list[iter].kma30 == true || list[iter].kr165a == true || list[iter].kx165 == true || list[iter].kn62 == true || list[iter].kr87 == true || list[iter].kt74 == true)
					NavGrid.Visibility = Visibility.Visible;
				else
					NavGrid.Visibility = Visibility.Hidden;

				Kma30Icon.Visibility = (list[iter].kma30) ? Visibility.Visible : Visibility.Collapsed;
				Kr165Icon.Visibility = (list[iter].kr165a) ? Visibility.Visible : Visibility.Collapsed;
				Kx165Icon.Visibility = (list[iter].kx165) ? Visibility.Visible : Visibility.Collapsed;
				Kn62Icon.Visibility = (list[iter].kn62) ? Visibility.Visible : Visibility.Collapsed;
				Kr87Icon.Visibility = (list[iter].kr87) ? Visibility.Visible : Visibility.Collapsed;
				Kt74Icon.Visibility = (list[iter].kt74) ? Visibility.Visible : Visibility.Collapsed;

				SetStackPanel();
				// A positive width means geometry was loaded or set earlier; otherwise the grid
				// keeps its current position and width, with the height from SetStackPanel.
				if (list[iter].w > 0)
				{
					NavGrid.Margin = new Thickness(list[iter].x, list[iter].y, 0, 0);
					NavGrid.Width = list[iter].w;
					NavGrid.Height = list[iter].h;
				}
			}
		}

		/// <summary>
		/// Toggles the highlight on kma30 and clears the other five, so at most one gauge is
		/// selected; the other Pressed handlers work the same way. SwapRadios then shows the
		/// options that fit the new selection.
		/// </summary>
		private void kma30_Pressed(object sender, MouseButtonEventArgs e)
		{
			// Clicking the selected icon again deselects it, which leaves no gauge selected.
			kma30sel = !kma30sel;
			kr165sel = false;
			Kr165Border.BorderThickness = new Thickness(0);
			kx165sel = false;
			Kx165Border.BorderThickness = new Thickness(0);
			kn62sel = false;
			Kn62Border.BorderThickness = new Thickness(0);
			kr87sel = false;
			Kr87Border.BorderThickness = new Thickness(0);
			kt74sel = false;
			Kt74Border.BorderThickness = new Thickness(0);
			if (kma30sel)
			{
				Kma30Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kma30Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Same as kma30_Pressed with kr165 as the selected gauge.
		/// </summary>
		private void kr165_Pressed(object sender, MouseButtonEventArgs e)
		{
			kr165sel = !kr165sel;
			kma30sel = false;
			Kma30Border.BorderThickness = new Thickness(0);
			kx165sel = false;
			Kx165Border.BorderThickness = new Thickness(0);
			kn62sel = false;
			Kn62Border.BorderThickness = new Thickness(0);
			kr87sel = false;
			Kr87Border.BorderThickness = new Thickness(0);
			kt74sel = false;
			Kt74Border.BorderThickness = new Thickness(0);
			if (kr165sel)
			{
				Kr165Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kr165Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Same as kma30_Pressed with kx165 as the selected gauge.
		/// </summary>
		private void kx165_Pressed(object sender, MouseButtonEventArgs e)
		{
			kx165sel = !kx165sel;
			kma30sel = false;
			Kma30Border.BorderThickness = new Thickness(0);
			kr165sel = false;
			Kr165Border.BorderThickness = new Thickness(0);
			kn62sel = false;
			Kn62Border.BorderThickness = new Thickness(0);
			kr87sel = false;
			Kr87Border.BorderThickness = new Thickness(0);
			kt74sel = false;
			Kt74Border.BorderThickness = new Thickness(0);
			if (kx165sel)
			{
				Kx165Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kx165Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Same as kma30_Pressed with kn62 as the selected gauge.
		/// </summary>
		private void kn62_Pressed(object sender, MouseButtonEventArgs e)
		{
			kn62sel = !kn62sel;
			kma30sel = false;
			Kma30Border.BorderThickness = new Thickness(0);
			kr165sel = false;
			Kr165Border.BorderThickness = new Thickness(0);
			kx165sel = false;
			Kx165Border.BorderThickness = new Thickness(0);
			kr87sel = false;
			Kr87Border.BorderThickness = new Thickness(0);
			kt74sel = false;
			Kt74Border.BorderThickness = new Thickness(0);
			if (kn62sel)
			{
				Kn62Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kn62Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Same as kma30_Pressed with kr87 as the selected gauge.
		/// </summary>
		private void kr87_Pressed(object sender, MouseButtonEventArgs e)
		{
			kr87sel = !kr87sel;
			kma30sel = false;
			Kma30Border.BorderThickness = new Thickness(0);
			kr165sel = false;
			Kr165Border.BorderThickness = new Thickness(0);
			kx165sel = false;
			Kx165Border.BorderThickness = new Thickness(0);
			kn62sel = false;
			Kn62Border.BorderThickness = new Thickness(0);
			kt74sel = false;
			Kt74Border.BorderThickness = new Thickness(0);
			if (kr87sel)
			{
				Kr87Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kr87Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Same as kma30_Pressed with kt74 as the selected gauge.
		/// </summary>
		private void kt74_Pressed(object sender, MouseButtonEventArgs e)
		{
			kt74sel = !kt74sel;
			kma30sel = false;
			Kma30Border.BorderThickness = new Thickness(0);
			kr165sel = false;
			Kr165Border.BorderThickness = new Thickness(0);
			kx165sel = false;
			Kx165Border.BorderThickness = new Thickness(0);
			kn62sel = false;
			Kn62Border.BorderThickness = new Thickness(0);
			kr87sel = false;
			Kr87Border.BorderThickness = new Thickness(0);
			if (kt74sel)
			{
				Kt74Border.BorderThickness = new Thickness(2);
			}
			else
			{
				Kt74Border.BorderThickness = new Thickness(0);
			}
			SwapRadios();
		}

		/// <summary>
		/// Enables only the option controls that apply to the selected gauge: frequency and channel
		/// for kr165; COM2 and NAV2 for kr165 or kx165; NAV2 alone for kn62; none for the others.
		/// It then loads the radio states from the selected aircraft's config.
		/// </summary>
		private void SwapRadios()
		{
			if (kr165sel == true || kx165sel == true)
			{
				if (kr165sel == true)
				{
					FrequencyUpDown.IsEnabled = true;
					ChannelUpDown.IsEnabled = true;
					Kr165Shade.Visibility = Visibility.Hidden;
					// Each kr165 selection starts the channel editor at channel 1, the first table
					// entry.
					ChannelUpDown.Value = 1;
				}
				else
				{
					FrequencyUpDown.IsEnabled = false;
					ChannelUpDown.IsEnabled = false;
					Kr165Shade.Visibility = Visibility.Visible;
				}

				Com2OffRadio.IsEnabled = true;
				Com2OffRadio.Visibility = Visibility.Visible;
				Com2OnRadio.IsEnabled = true;
				Com2OnRadio.Visibility = Visibility.Visible;
				Nav2OffRadio.IsEnabled = true;
				Nav2OffRadio.Visibility = Visibility.Visible;
				Nav2OnRadio.IsEnabled = true;
				Nav2OnRadio.Visibility = Visibility.Visible;

				NavShade.Visibility = Visibility.Hidden;
				Kn62Shade.Visibility = Visibility.Hidden;
			}
			else
			{
				// Covers kn62, kma30, kr87, kt74 and no selection; the COM2 radios are hidden for
				// all of them.
				FrequencyUpDown.IsEnabled = false;
				ChannelUpDown.IsEnabled = false;
				Kr165Shade.Visibility = Visibility.Visible;

				Com2OffRadio.IsEnabled = false;
				Com2OffRadio.Visibility = Visibility.Hidden;
				Com2OnRadio.IsEnabled = false;
				Com2OnRadio.Visibility = Visibility.Hidden;

				NavShade.Visibility = Visibility.Visible;

				if (kn62sel == true)
				{
					Nav2OffRadio.IsEnabled = true;
					Nav2OffRadio.Visibility = Visibility.Visible;
					Nav2OnRadio.IsEnabled = true;
					Nav2OnRadio.Visibility = Visibility.Visible;
					Kn62Shade.Visibility = Visibility.Hidden;
				}
				else
				{
					Nav2OffRadio.IsEnabled = false;
					Nav2OffRadio.Visibility = Visibility.Hidden;
					Nav2OnRadio.IsEnabled = false;
					Nav2OnRadio.Visibility = Visibility.Hidden;
					Kn62Shade.Visibility = Visibility.Visible;
				}
			}
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			// Radio states are loaded only when an aircraft is selected; otherwise they keep
			// whatever they showed before.
			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				// The Off radio is always set to the opposite of On, so exactly one of each pair
				// is checked.
				if (kr165sel == true)
				{
					Com2OnRadio.IsChecked = item.kr165com2;
					Com2OffRadio.IsChecked = (item.kr165com2 == true) ? false : true;

					Nav2OnRadio.IsChecked = item.kr165nav2;
					Nav2OffRadio.IsChecked = (item.kr165nav2 == true) ? false : true;
				}
				if (kx165sel == true)
				{
					Com2OnRadio.IsChecked = item.kx165com2;
					Com2OffRadio.IsChecked = (item.kx165com2 == true) ? false : true;

					Nav2OnRadio.IsChecked = item.kx165nav2;
					Nav2OffRadio.IsChecked = (item.kx165nav2 == true) ? false : true;
				}
				if (kn62sel == true)
				{
					Nav2OnRadio.IsChecked = item.kn62nav2;
					Nav2OffRadio.IsChecked = (item.kn62nav2 == true) ? false : true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the grid rows for the selected aircraft in the fixed order kma30, kr165a,
		/// kx165, kn62, kr87, kt74, which matches SaveNavStax. Each enabled gauge's border goes to
		/// the next row, and the row heights 19, 28, 27, 19, 19 and 24 add up to the grid height.
		/// For kma30 plus kr165a: rows 0 and 1, height 47.
		/// </summary>
		private void SetStackPanel()
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				int rowc = 0;
				double rowl = 0;
				// Clearing first removes rows from an earlier aircraft or gauge set; if no gauge
				// is enabled, the grid height becomes 0.
				ItemsGrid.RowDefinitions.Clear();
				if (list[iter].kma30)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kma30Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 19;
				}
				if (list[iter].kr165a)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kr165Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 28;
				}
				if (list[iter].kx165)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kx165Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 27;
				}
				if (list[iter].kn62)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kn62Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 19;
				}
				if (list[iter].kr87)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kr87Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 19;
				}
				if (list[iter].kt74)
				{
					ItemsGrid.RowDefinitions.Add(new RowDefinition());
					Kt74Border.SetValue(Grid.RowProperty, rowc);
					rowc++;
					rowl += 24;
				}

				NavGrid.Height = rowl;
			}
		}

		/// <summary>
		/// Copies the COM2 On state into the option of the selected gauge; only kr165 and kx165
		/// have a COM2 option, and at most one of them is selected.
		/// </summary>
		private void Com2_Checked(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				if (kr165sel == true)
					item.kr165com2 = (bool)Com2OnRadio.IsChecked;
				if (kx165sel == true)
					item.kx165com2 = (bool)Com2OnRadio.IsChecked;
				list[iter] = item;
			}
			save = true;
		}

		/// <summary>
		/// Same as Com2_Checked for NAV2, which also applies to kn62.
		/// </summary>
		private void Nav2_Checked(object sender, RoutedEventArgs e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				if (kr165sel == true)
					item.kr165nav2 = (bool)Nav2OnRadio.IsChecked;
				if (kx165sel == true)
					item.kx165nav2 = (bool)Nav2OnRadio.IsChecked;
				if (kn62sel == true)
					item.kn62nav2 = (bool)Nav2OnRadio.IsChecked;

				list[iter] = item;
			}
			save = true;
		}

		/// <summary>
		/// Stores the frequency for the current channel of the selected kr165 aircraft. The channel
		/// control is 1-based and is turned into a 0-based index: channel 5 writes chfreq[4]. Only
		/// indexes 0 to 31 are written.
		/// </summary>
		private void FrequencyUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				if (kr165sel == true)
				{
					// The cast to short truncates the control's value before the decrement.
					short chid = (short)ChannelUpDown.Value; chid--;
					if (chid > -1 && chid < 32)
						item.chfreq[chid] = (float)FrequencyUpDown.Value;
					list[iter] = item;
				}
			}
			save = true;
		}

		/// <summary>
		/// Shows the stored frequency for the newly chosen channel, using the same 1-based to
		/// 0-based mapping and 0 to 31 range as FrequencyUpDown_ValueChanged.
		/// </summary>
		private void ChannelIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			List<NSConfig> list = fsxa_config;

			if (FsxaRadio.IsChecked == true) list = fsxa_config;
			if (FsxseRadio.IsChecked == true) list = fsxse_config;
			if (P3d3Radio.IsChecked == true) list = p3d3_config;
			if (P3d4Radio.IsChecked == true) list = p3d4_config;
			if (P3d5Radio.IsChecked == true) list = p3d5_config;

			int iter = AircraftComboBox.SelectedIndex;
			if (iter > -1)
			{
				var item = list[iter];
				if (kr165sel == true)
				{
					short chid = (short)ChannelUpDown.Value; chid--;
					if (chid > -1 && chid < 32)
						FrequencyUpDown.Value = item.chfreq[chid];
				}
			}
		}

		/// <summary>
		/// Rewrites every aircraft of every simulator, not only the ones edited, pairing path i
		/// with config i. It also takes null arguments, so Exit and Window_Closing can call it
		/// directly.
		/// </summary>
		private void Save(object sender, RoutedEventArgs e)
		{
			for (int i = 0; i < fsxa_aircraft.Count; i++)
			{
				SaveNavStax(fsxa_aircraft[i], fsxa_config[i]);
			}
			for (int i = 0; i < fsxse_aircraft.Count; i++)
			{
				SaveNavStax(fsxse_aircraft[i], fsxse_config[i]);
			}
			for (int i = 0; i < p3d3_aircraft.Count; i++)
			{
				SaveNavStax(p3d3_aircraft[i], p3d3_config[i]);
			}
			for (int i = 0; i < p3d4_aircraft.Count; i++)
			{
				SaveNavStax(p3d4_aircraft[i], p3d4_config[i]);
			}
			for (int i = 0; i < p3d5_aircraft.Count; i++)
			{
				SaveNavStax(p3d5_aircraft[i], p3d5_config[i]);
			}
			// Cleared after the writes so a later close does not ask again.
			save = false;
		}

		/// <summary>
		/// Asks before leaving only when there are unsaved edits: OK saves, Cancel discards. Either
		/// way save ends false, so the Closing event raised by Close does not ask a second time.
		/// </summary>
		private void Exit(object sender, RoutedEventArgs e)
		{
			if (save == true)
			{
				if (MessageBox.Show(StringTable.GetString77(), StringTable.GetString78(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
				{
					Save(null, null);
				}
				else
				{
					save = false;
				}
			}
			this.Close();
		}

		/// <summary>
		/// Handles closing from the window frame with the same save-or-discard prompt; it never
		/// sets e.Cancel, so the window always closes after the prompt.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (save == true)
			{
				if (MessageBox.Show(StringTable.GetString77(), StringTable.GetString78(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
				{
					Save(null, null);
				}
				else
				{
					save = false;
				}
			}
		}
	}
}
