using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Interfaces
{
    /// <summary>
    /// Row item for a user grid. Each setter goes through SetProperty, which raises PropertyChanged
    /// only when the value changes. SelectedRow is bool? and starts as false rather than null.
    /// </summary>
    public class GridItemUserInfo : BindableBase
    {
        /// <summary> 選択行設定 </summary>
        private bool? _SelectedRow = false;
        /// <summary>使用する = true, 使用しない = false</summary>
        public bool? SelectedRow { get => _SelectedRow; set => SetProperty(ref _SelectedRow, value); }
        /// <summary> ユーザーID</summary>
        private string _UserId = string.Empty;
        /// <summary> ユーザーID</summary>
        public string UserId { get => _UserId; set => SetProperty(ref _UserId, value); }
        /// <summary> パスワード</summary>
        private string _Password = string.Empty;
        /// <summary> パスワード</summary>
        public string Password { get => _Password; set => SetProperty(ref _Password, value); }
        /// <summary> ユーザー権限</summary>
        private string _UseAuthority = string.Empty;
        /// <summary> ユーザー権限</summary>
        public string UserAuthority { get => _UseAuthority; set => SetProperty(ref _UseAuthority, value); }
    }
}
