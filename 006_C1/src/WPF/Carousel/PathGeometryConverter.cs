using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Globalization;

namespace C1.WPF.Carousel
{
    /// <summary>
    /// A PathGeometryConverter, which converts Geometry string to PathGeometry object
    /// That is, the FlattenPathGeometry of the result
    /// </summary>
    public class PathGeometryConverter : TypeConverter
    {
        /// <summary>
        /// Parsing and serialization are delegated to WPF's GeometryConverter. This class only
        /// reshapes the parsed result.
        /// </summary>
        private readonly GeometryConverter _converter = new GeometryConverter();

        /// <summary>
        /// Default constructor for PathGeometryConverter
        /// </summary>
        public PathGeometryConverter()
        {
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return _converter.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return _converter.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Attempts to convert the Geometry string to PathGeometry string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = _converter.ConvertFrom(context, culture, value);

            // Any geometry that is not already a PathGeometry, for example a StreamGeometry from
            // mini-language path data, is flattened into a PathGeometry. Line and polyline
            // segments then stand in for curves. A result that is already a PathGeometry passes
            // through as it is and is not flattened.
            if(null != ret && false == ret is PathGeometry && ret is Geometry)
            {
                ret = ((Geometry)ret).GetFlattenedPathGeometry();
            }

            return ret;
        }

        /// <summary>
        /// Attempts to convert value to the specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // No conversion back is done here. A flattened geometry serializes as its line
            // segments, not as the original string.
            object ret = _converter.ConvertTo(context, culture, value, destinationType);

            return ret;
        }
    }
}
