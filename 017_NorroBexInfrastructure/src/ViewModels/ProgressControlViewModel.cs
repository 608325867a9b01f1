/*
 * Holds the bindable state of a three-level progress display: servos, axes and parameters. Each
 * level has a count and an index. Setting an index turns it into a percentage of the count; for
 * servos and axes it also builds an "index / count" label. When AxisIndex reaches AxisCount,
 * ServoIndex advances and ParamCount resets, so counts must be set before indexes are stepped.
 * Boolean visibility flags are mirrored into WPF Visibility strings.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.ViewModels
{
	public class ProgressControlViewModel : BindableBase, IProgressControlViewModel
	{
		//ダミー
		private string _dumy;
		/// <summary>
		/// DummySub and RefreshUI write this property; any write with a new value raises a change
		/// notification.
		/// </summary>
		public string Dumy
		{
			get { return this._dumy; }
			set { SetProperty(ref this._dumy, value, "Dumy"); }
		}

		#region メッセージタイプ・イメージピクチャ

		private string _typeImageAviPath;
		public string TypeImageAviPath
		{
			get { return this._typeImageAviPath; }
			set { SetProperty(ref this._typeImageAviPath, value, "TypeImageAviPath"); }
		}

		private MediaElement _typeImageMediaElement;
		public MediaElement TypeImageMediaElement
		{
			get { return this._typeImageMediaElement; }
			set { SetProperty(ref this._typeImageMediaElement, value, "TypeImageMediaElement"); }
		}

		#endregion

		#region メッセージ

		private string _processMessage = string.Empty;
		public string ProcessMessage
		{
			get { return this._processMessage; }
			set { SetProperty(ref this._processMessage, value, "ProcessMessage"); }
		}

		#endregion

		#region サーボ

		private string _servoName = string.Empty;
		public string ServoName
		{
			get { return this._servoName; }
			set { SetProperty(ref this._servoName, value, "ServoName"); }
		}

		private uint _servoId;
		public uint ServoId
		{
			get { return this._servoId; }
			set { SetProperty(ref this._servoId, value, "ServoId"); }
		}

		/// <summary>
		/// Separator between index and count in the ServoPNumber and AxisPNumber labels.
		/// </summary>
		private const string _MARK = " / ";

		private int _servoCount;
		public int ServoCount
		{
			get { return this._servoCount; }
			set
			{
				SetProperty(ref this._servoCount, value, "ServoCount");
				// Rebuilds the label from the current index, so index 2 with count 5 gives "2 / 5"
				// whichever of the two is set last.
				ServoPNumber = this._servoindex.ToString() + _MARK + this._servoCount.ToString();
			}
		}

		private int _servoindex;
		public int ServoIndex
		{
			get { return this._servoindex; }
			set
			{
				// With a count of zero or less, the percentage and label are left unchanged, which
				// avoids dividing by zero. Example: index 3 of 4 gives ServoValue 300 / 4 = 75
				// with integer division.
				if (ServoCount > 0)
				{
					int step = value * 100;
					int cnt = this._servoCount;
					ServoValue = step / cnt;
					ServoPNumber = value.ToString() + _MARK + cnt.ToString();
				}

				SetProperty(ref this._servoindex, value, "ServoIndex");
			}
		}

		private int _servoValue;
		public int ServoValue
		{
			get { return this._servoValue; }
			set { SetProperty(ref this._servoValue, value, "ServoValue"); }
		}

		private string _servoPNumber;
		public string ServoPNumber
		{
			get { return this._servoPNumber; }
			set { SetProperty(ref this._servoPNumber, value, "ServoPNumber"); }
		}

		#endregion

		#region 実行軸

		private string _axisName = string.Empty;
		public string AxisName
		{
			get { return this._axisName; }
			set { SetProperty(ref this._axisName, value, "AxisName"); }
		}

		private uint _axisId;
		public uint AxisId
		{
			get { return this._axisId; }
			set { SetProperty(ref this._axisId, value, "AxisId"); }
		}

		private int _axiscount;
		public int AxisCount
		{
			get { return this._axiscount; }
			set
			{
				SetProperty(ref this._axiscount, value, "AxisCount");
				// Same label rule as ServoCount, using the axis index and count.
				AxisPNumber = this._axisindex.ToString() + _MARK + this._axiscount.ToString();
			}
		}

		private int _axisindex;
		public int AxisIndex
		{
			get { return this._axisindex; }
			set
			{
				if (AxisCount > 0)
				{
					// Example: index 1 of 3 gives AxisValue 100 / 3 = 33, and "1 / 3".
					int step = value * 100;
					int cnt = this._axiscount;
					AxisValue = step / cnt;
					AxisPNumber = value.ToString() + _MARK + cnt.ToString();
				}

				SetProperty(ref this._axisindex, value, "AxisIndex");

				//カウントアップ毎にサーボ数を増やして、パラメータをクリア
				if (value != 0 && AxisCount <= value)
				{
					// The check runs on every set, even when the value is unchanged. Setting the
					// final index twice advances the servo twice. AxisIndex itself is not reset
					// here.
					ServoIndex += 1;
					ParamCount = 0;
				}
			}
		}

		private string _axisPNumber;
		public string AxisPNumber
		{
			get { return this._axisPNumber; }
			set { SetProperty(ref this._axisPNumber, value, "AxisPNumber"); }
		}

		private int _axisValue;
		public int AxisValue
		{
			get { return this._axisValue; }
			set { SetProperty(ref this._axisValue, value, "AxisValue"); }
		}

		#endregion

		#region 実行パラメータ

		private string _paramName = string.Empty;
		public string ParamName
		{
			get { return this._paramName; }
			set { SetProperty(ref this._paramName, value, "ParamName"); }
		}

		private int _paramCount;
		public int ParamCount
		{
			get { return this._paramCount; }
			set { SetProperty(ref this._paramCount, value, "ParamCount"); }
		}

		private int _paramIndex;
		public int ParamIndex
		{
			get { return this._paramIndex; }
			set
			{
				// Only the percentage is updated; parameters have no "index / count" label.
				if (ParamCount > 0)
				{
					int step = value * 100;
					int cnt = this._paramCount;
					ParamValue = step / cnt;
				}

				SetProperty(ref this._paramIndex, value, "ParamIndex");
			}
		}

		private int _paramValue;
		public int ParamValue
		{
			get { return this._paramValue; }
			set { SetProperty(ref this._paramValue, value, "ParamValue"); }
		}

		#endregion

		#region 表示制御

		/// <summary>
		/// Written only through AxisVisible; a private setter keeps the string and the flag in
		/// step.
		/// </summary>
		private string _axisVisibility = "Collapsed";
		public string AxisVisibility
		{
			get { return this._axisVisibility; }
			private set { SetProperty(ref this._axisVisibility, value, "AxisVisibility"); }
		}

		private bool _axisVisible;
		public bool AxisVisible
		{
			get { return this._axisVisible; }
			set
			{
				// The bool field raises no notification itself; only the Visibility string does.
				this._axisVisible = value;

				if (value)
				{
					AxisVisibility = "Visible";
				}
				else
				{
					AxisVisibility = "Collapsed";
				}
			}
		}

		private string _paramVisibility = "Collapsed";
		public string ParamVisibility
		{
			get { return this._paramVisibility; }
			private set { SetProperty(ref this._paramVisibility, value, "ParamVisibility"); }
		}

		private bool _paramVisible;
		public bool ParamVisible
		{
			get { return this._paramVisible; }
			set
			{
				this._paramVisible = value;

				if (value)
				{
					ParamVisibility = "Visible";
				}
				else
				{
					ParamVisibility = "Collapsed";
				}
			}
		}

		private string _cancelVisibility = "Collapsed";
		public string CancelVisibility
		{
			get { return this._cancelVisibility; }
			private set { SetProperty(ref this._cancelVisibility, value, "CancelVisibility"); }
		}

		private bool _cancelVisible;
		public bool CancelVisible
		{
			get { return this._cancelVisible; }
			set
			{
				this._cancelVisible = value;

				if (value)
				{
					CancelVisibility = "Visible";
				}
				else
				{
					CancelVisibility = "Collapsed";
				}
			}
		}

		/// <summary>
		/// Supplied from outside; this class never assigns or runs it.
		/// </summary>
		private ICommand _cancelCommand;

		public ICommand CancelCommand
		{
			get { return this._cancelCommand; }
			set { SetProperty(ref this._cancelCommand, value, "CancelCommand"); }
		}

		#endregion

		public ProgressControlViewModel()
		{

		}

		/// <summary>
		/// Runs DoEvents through Task.Run and awaits it; the ElapsedEventArgs signature matches
		/// System.Timers.Timer.Elapsed.
		/// </summary>
		private async void Timer_Tick(object sender, ElapsedEventArgs e)
		{
			await Task.Run(() =>
			{
				DoEvents();
			});
		}

		//Windowsのイベント処理を強制的に実行するメソッド
		private void DoEvents()
		{
			//ウィンドウを更新する
			Dispatcher.CurrentDispatcher.Invoke(
				new Action(DummySub)
				, DispatcherPriority.Background);

			//イベント処理を延長して、条件が来るまで待つ
			DispatcherFrame frame = new DispatcherFrame();
			// ExitFrame is queued at Send priority before PushFrame starts the nested loop. The
			// loop processes pending work until that callback sets Continue to false.
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Send,
				new DispatcherOperationCallback(ExitFrame), frame);
			// Blocks here until the frame's Continue becomes false.
			Dispatcher.PushFrame(frame);
		}

		private bool _bdumy;
		private void DummySub()
		{
			_bdumy = !_bdumy;
			Dumy = _bdumy.ToString();
		}

		/// <summary>
		/// Returns null as the DispatcherOperationCallback signature requires.
		/// </summary>
		public object ExitFrame(object f)
		{
			((DispatcherFrame)f).Continue = false;

			return null;
		}

		/// <summary>
		/// Sets Dumy synchronously and returns an already completed task with the value true.
		/// </summary>
		public Task<bool> RefreshUI(bool dumy)
		{
			Dumy = dumy.ToString();
			return Task.FromResult<bool>(true);
		}

	}
}
