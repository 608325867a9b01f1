/*
 * Holds one node's link information as public uint fields: the node's own address and format
 * choice, and the matching servo's address, vendor, product and power data.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public class EvlavanServoSIGMALINKII_INFO_NODE
    {
        //! ノード情報
        public uint node_address;				//! MECHANITEｱﾄﾞﾚｽ
        public uint node_format_select;			//! 動的にﾌｫｰﾏｯﾄ切替ﾌﾗｸﾞ有無
        public uint slv_node_address;			//! 対応するｻｰﾎﾞのｻｰﾎﾞIDｱﾄﾞﾚｽ
        public uint slv_node_vendor_id;			//! 対応するｻｰﾎﾞのﾍﾞﾝﾀﾞｺｰﾄﾞ
        public uint slv_node_product_id;		//! 対応するｻｰﾎﾞのﾌﾟﾛﾀﾞｸﾄｺｰﾄﾞ
        public uint slv_node_product_ver;		//! 対応するｻｰﾎﾞのﾌﾟﾛﾀﾞｸﾄﾊﾞｰｼﾞｮﾝ
        public uint slv_node_format;			//! MECHANITEﾌｫｰﾏｯﾄ
        public uint Slv_power_consumption;		//! ｻｰﾎﾞの消費電力

        /// <summary>
        /// Only five fields are set here; slv_node_product_id, slv_node_format and
        /// Slv_power_consumption keep the zero that C# gives any uint field by default.
        /// </summary>
        public EvlavanServoSIGMALINKII_INFO_NODE()
        {
            node_address = 0;						//! MECHANITEｱﾄﾞﾚｽ
            node_format_select = 0;					//! 動的にﾌｫｰﾏｯﾄ切替ﾌﾗｸﾞ有無
            slv_node_address = 0;					//! 対応するｻｰﾎﾞのｻｰﾎﾞIDｱﾄﾞﾚｽ
            slv_node_vendor_id = 0;					//! 対応するｻｰﾎﾞのﾍﾞﾝﾀﾞｺｰﾄﾞ
            slv_node_product_ver = 0;					//! 対応するｻｰﾎﾞのﾌﾟﾛﾀﾞｸﾄﾊﾞｰｼﾞｮﾝ
        }
    }
}
