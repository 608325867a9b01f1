/*
 * Backs a two-button warning dialog. The constructor resolves IResourceService from the Unity
 * container and fills the view's title, both labels and both button captions from the module's
 * resource table. It also turns the system warning icon into a bindable image. Each button command
 * records a DialogResult, raises CloseWindow and then closes the view, so a caller reads Result
 * after the window has closed.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows.Input;
using NorroBex.Modules.IOSignal.Views;
using System.Windows.Interop;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.Properties;

namespace NorroBex.Modules.IOSignal.ViewModels
{
	/// <summary>
	/// Msg窶銀etBox ViewModel
	/// </summary>
	public class IOSignalAllocationSetViewModel : BindableBase
	{
		private readonly IUnityContainer container;
		private readonly IResourceService resourceService; // Resource Service
		private IOSignalAllocationSetView view;

		/// <summary>
		/// 繧｢繧､繧ｳ繝ｳ譁・ｭ怜・繝ｪ繧ｽ繝ｼ繧ｹ蜷阪ｒ謖・ｮ壹＠縺ｾ縺叶
		/// </summary>
		private readonly string resxName = "NorroBex.Modules.IOSignal.Properties.Resources";

		#region 蜀・ｔ螟画焚
		private DialogResult _defaultBtn;
		private string type;
		private BitmapSource imageSource;
		private DialogResult result;
		private DelegateCommand button1Command;
		private DelegateCommand button2Command;
		private bool _closeWindow;
		#endregion

		#region 蜈ｬ髢区立蠑・
		// 蜃ｦ逅・刀蛻・＃譖ｿ縺・
		public IOSignalAllocationSetViewModel(IUnityContainer container, IOSignalAllocationSetView view, MessageBoxIcon type,  string title, string summary, string msg, DialogResult defaultBtn)
		{
			this.container = container;
			// Resolved once here; every caption below is looked up through this service, with
			// resxName as the resource table name.
			resourceService = container.Resolve<IResourceService>();
			this.view = view;
			// Type is filled only for MessageBoxIcon.Exclamation and stays null for any other
			// icon, while the image below is the warning icon in every case.
			if (type == MessageBoxIcon.Exclamation)
			{
				Type = resourceService.GetResourceString(resxName, "WarningMsgBoxCaution");
			}
			view.Title = resourceService.GetResourceString(resxName, "TITLE_IOSIGNAL_ALLOCATION_SET");
			view.Label1.Content = resourceService.GetResourceString(resxName, "MSG1_IOSIGNAL_ALLOCATION_SET");
			view.Label2.Content = resourceService.GetResourceString(resxName, "MSG2_IOSIGNAL_ALLOCATION_SET");
			var icon = SystemIcons.Warning;
			// Int32Rect.Empty converts the whole icon; the Icon is disposed only after this call
			// has used its handle.
			ImageSource = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
			icon.Dispose();
			_defaultBtn = defaultBtn;
			view.msgButton1.Content = resourceService.GetResourceString(resxName, "MSG_IOSIGNAL_ALLOCATION_BTN1");
			view.msgButton2.Content = resourceService.GetResourceString(resxName, "MSG_IOSIGNAL_ALLOCATION_BTN2");
		}
		#endregion

		#region 蜈ｬ髢九・繝ｭ繝代ユ繧｣
		/// <summary>
		/// 隴擾ｽｦ邵ｺ蜷ｶ・ｮ荵昜ｸ千ｹｧ蜻育游・ｭ謔ｶ・ｭ・｢・ｺ陝・ｽｸ・ｺ邵ｺ・ｺthis.type
		/// </summary>
		public string Type
		{
			get { return type; }
			set { SetProperty(ref type, value); }
		}

		/// <summary>
		/// 隴崢・ｮ荵昜ｸ千ｹｧ蜻育游・ｭ謔ｶ・ｭ・｢・ｺ陝・ｽｸ・ｺ邵ｺ・ｺthis.imageSource
		/// </summary>
		public BitmapSource ImageSource
		{
			get { return imageSource; }
			set { SetProperty(ref imageSource, value); }
		}

		/// <summary>
		/// 繝懊ち繝ｳ謚ｼ荵昴ｒ陷台ｻ｣・ｺ繝ｻ・ｰ闔・ｱ・邵ｺ・ｳ邵ｺ・ｦ邵ｺ蟶呻ｽ狗ｸｺ・ｦthis.result邵ｺ・ｫ隲幢ｽｾ陟厄ｽ･闕ｳ貅倪夷郢晢ｽｭ驍ｨ・ｪ陝・ｽｼ邵ｺ・ｮ隴炎・磯圦・､邵ｺ・ｧ驕呑ｽｴ陟戊カ・臥ｸｺ蜉ｱ窶ｳ邵ｺ貅假ｽ狗ｸｺ貅倪夷郢晢ｽｭ驍ｨ・ｪ陝・ｽｼ邵ｺ・ｮ隶難ｽｾ隲守洸・ｺ遯・ｽ驕呻ｿｦ陷ｷ髦ｪ・帝圦・､邵ｺ・ｧ驕呑ｽｴ陟主・・・
		/// </summary>
		public DialogResult Result
		{
			get { return result; }
			// Plain setter with no change notification; the command handlers write the backing
			// field directly, and callers read it once the dialog has closed.
			set { result = value; }
		}

		/// <summary>
		/// Button1閧ｲ・ｩ蜊ｰ・､窶ｻ・剰ｬ諤懊・隰・・・､謳ｾ・抵ｽｦthis.Button1Click
		/// </summary>
		public ICommand Button1Command
		{
			get
			{
				// Created lazily on first read and then reused, so bindings always see the same
				// command instance.
				if (button1Command == null) button1Command = new DelegateCommand(Button1Click);
				return button1Command;
			}
		}

		/// <summary>
		/// Button2閧ｲ・ｩ蜊ｰ・､窶ｻ・剰ｬ諤懊・隰・・・､謳ｾ・抵ｽｦthis.Button2Click
		/// </summary>
		public ICommand Button2Command
		{
			get
			{
				if (button2Command == null) button2Command = new DelegateCommand(Button2Click);
				return button2Command;
			}
		}

		/// <summary>
		/// 隴ｽ譎・ｽ・ｺ隴趣ｽ｡隴擾ｽｻ隴鯉ｽｦ雋閧ｲ・ｩ蜊ｰ・､蜻育ｸｺ・ｮ闔会ｽ｣邵ｺ・ｦthis._closeWindow
		/// </summary>
		public bool CloseWindow
		{
			get { return _closeWindow; }
			set
			{
				// Setting true notifies bindings before the handlers call view.Close().
				SetProperty(ref _closeWindow, value);
			}
		}
		#endregion
		#region Command蜻ｻ・ｭ・｢・ｺ驍ｨ・ｭ陷ｷ閧ｲ・ｩ蛹・圦・､邵ｺ・ｧ驍ｨ・ｪ陷・・ｼ・ﾂ・ｹ・昴・繝ｻ繝ｻ・ｮ謔滂ｽｨ蛹・ｪ・得・ｨSS驍ｨ・ｩ郢晢ｽｼ郢ｧ・ｸ郢晢ｽｧ郢晢ｽｳ邵ｺ・ｫ郢ｧ謐・ｼ・ﾂ繧茨ｲ・
		/// <summary>
		/// Button1Click闕・ｳ・ｦ陷・・ｼ・besult邵ｺ・ｫOK闕趣ｼ冶舉・ｰ郢ｧ・､郢晢ｽｳ郢晏現繝ｫ邵ｺ・ｦ邵ｺ蜉ｱ窶ｻ
		/// </summary>
		private void Button1Click()
		{
			// Button1 maps to OK; the result is stored before closing so it is in place when the
			// caller resumes after the dialog.
			result = DialogResult.OK;
			CloseWindow = true;
			view.Close();
		}

		/// <summary>
		/// Button2Click闕・ｳ・ｦ陷・・ｼ・besult邵ｺ・ｫCANCEL闕趣ｼ冶舉・ｰ郢ｧ・､郢晢ｽｳ郢晏現繝ｫ邵ｺ・ｦ邵ｺ蜉ｱ窶ｻ
		/// </summary>
		private void Button2Click()
		{
			// Button2 maps to Cancel and otherwise follows the same close sequence as
			// Button1Click.
			result = DialogResult.Cancel;
			CloseWindow = true;
			view.Close();
		}
		#endregion
	}
}
