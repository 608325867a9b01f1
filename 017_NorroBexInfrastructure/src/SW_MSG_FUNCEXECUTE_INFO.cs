/*
 * Wraps SW_FUNCEXECUTE_INFO behind the common SW_MSG_HEADER.
 */
namespace NorroBex.Infrastructure
{
    public struct SW_MSG_FUNCEXECUTE_INFO
    {
        public SW_MSG_HEADER header;    //ヘッダ情報
        public SW_FUNCEXECUTE_INFO data;    //フェードインフォメーション
    }
}
