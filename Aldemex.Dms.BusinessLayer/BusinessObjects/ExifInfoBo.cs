/*
 * Read-only view of the EXIF data held in an ExifInfoDto, built only through CreateFromDto. When
 * both coordinates are present it renders them either as a map web address with longitude,
 * latitude and a fixed zoom level, or as degrees-minutes-seconds text. If either coordinate is
 * missing, both methods return an empty string.
 */
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
   public class ExifInfoBo : BusinessObjectBase<ExifInfoDto>
   {
        /// <summary>
        /// Degrees, minutes, seconds to two decimals, then the hemisphere letter.
        /// </summary>
        private const string gpsFormatString = "{0}°{1}'{2:F2}\" {3}";
        private const string mapyCzUrlFormatString = "https://mapy.cz/zakladni?x={0}&y={1}&z={2}&l=0&source=coor&id={0}%2C{1}";
        /// <summary>
        /// Zoom level passed as the third format argument.
        /// </summary>
        private const int mapyCzUrlZoomIndex = 13;
        #region Properties

        public DateTime? DateTaken { get { return Dto.DateTaken; } }
        public double? Longitude { get { return Dto.Longitude; } }
        public double? Latitude { get { return Dto.Latitude; } }
        #endregion

        #region Constructors

        private ExifInfoBo(ExifInfoDto dto)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
        }

        #endregion

        #region Factory methods

        public static ExifInfoBo CreateFromDto(ExifInfoDto dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");

            ExifInfoBo exif = new ExifInfoBo(dto);
            return exif;
        }
        #endregion

        #region Public methods
        public string GetUrlForMapyCz()
        {
            if(Dto.Longitude.HasValue && Dto.Latitude.HasValue)
            {
                // Replace turns a decimal comma from the current culture into a dot, e.g. 14,5
                // becomes 14.5; the format string holds no comma itself, so only the numbers
                // change.
                return string.Format(mapyCzUrlFormatString, Dto.Longitude, Dto.Latitude, mapyCzUrlZoomIndex).Replace(',', '.');
            }
            return string.Empty;
        }
        public string GetGpsString()
        {
            if (Dto.Longitude.HasValue && Dto.Latitude.HasValue)
            {
                string longitudeString = parseLongitude(Dto.Longitude.Value);
                string latitudeString = parseLatitude(Dto.Latitude.Value);

                // Latitude comes first in this text, while the map address puts longitude first.
                return string.Format("{0}, {1}", latitudeString, longitudeString);
            }
            return string.Empty;
        }
        #endregion

        #region private methods
        private string parseLatitude(double value)
        {
            // The sign only picks the letter; parseCoordinates works on the absolute value.
            string valueDirection = value < 0 ? "S" : "N";
            return parseCoordinates(value, valueDirection);
        }
        private string parseLongitude(double value)
        {
            string valueDirection = value < 0 ? "W" : "E";
            return parseCoordinates(value, valueDirection);
        }
        private string parseCoordinates(double value, string direction)
        {
            // The fractional part is multiplied by 60 twice: 14.5 gives 14 degrees, 0.5 × 60 = 30
            // minutes and 0 seconds, so longitude 14.5 prints 14°30'0.00" E and -14.5 prints the
            // same with W.
            double valueAbs = Math.Abs(value);
            double valueDegrees = Math.Floor(valueAbs);
            valueAbs = (valueAbs - valueDegrees) * 60;
            double valueMinutes = Math.Floor(valueAbs);
            double valueSeconds = (valueAbs - valueMinutes) * 60;

            return string.Format(gpsFormatString, valueDegrees, valueMinutes, valueSeconds, direction);
        }
        #endregion

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override bool GetIsChanged()
        {
            return State != ObjectState.Unchanged;
        }

        public override object Clone()
        {
            throw new System.NotSupportedException();
        }

        public override bool Equals(BusinessObjectBase<ExifInfoDto> other)
        {
            return Code == other.Code;
        }
   }
}
