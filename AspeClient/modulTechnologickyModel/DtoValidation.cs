/*
 * Supplies IDataErrorInfo validation driven by a list of ValidationSetting entries attached to
 * each object. The indexer picks the entries whose PropertyName matches, ignoring case.
 * validateProperty then dispatches each entry by ValidatorName to a validator class, reading the
 * validated and compared values by reflection. The first message returned wins. IsValid, Errors
 * and ErrorsString walk every readable and writable public property, descend into nested
 * DtoDataBaseValidate objects and collections of them, and run the indexer on the rest. An object
 * with no settings reports no errors of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using WpfAspeControls;
using DecimalEx = AspeServer.Interface.SharedDTO.DecimalEx;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace modulTechnologickyModel
{
    public class DtoDataBaseValidate : IDataErrorInfo

    {
        /// <summary>
        /// Returns the message of the first matching setting that fails, in list order, or null
        /// when all pass or none match. Example: entries for 'nazev' also apply to the property
        /// Nazev.
        /// </summary>
        [XmlIgnore]
        public virtual string this[string propertyName]
        {
            get
            {
                if (Validation == null)
                    return null;

                var validationList = Validation.Where(v => v.PropertyName.ToLower() == propertyName.ToLower());


                if (validationList != null)
                {
                    string resposne = null;
                    foreach (var vs in validationList)
                    {
                        resposne = validateProperty(propertyName, vs);
                        if (resposne != null) return resposne;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A ValidatorName with no case here yields null, meaning valid. Param lookups use First,
        /// which throws InvalidOperationException when a required key is missing.
        /// </summary>
        string validateProperty(string propertyName, ValidationSetting validationSetting)
        {
            PropertyInfo prop = null;
            switch (validationSetting.ValidatorName)
            {
                // A propertyName that does not exist on this type makes the setting pass.
                case "StringEmptyValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    if (prop != null)
                    {
                        return StringEmptyValidator.Validate(prop.GetValue(this, null) as string, validationSetting.Message);
                    }
                    break;

                case "ObjectIsNullValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    if (prop != null)
                    {
                        return ObjectIsNullValidator.Validate(prop.GetValue(this, null) as object, validationSetting.Message);
                    }
                    break;


                case "DateTimeCompareValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    // CompareType is passed to the validator unchanged, as a string.
                    var CompareType = validationSetting.Param.First(c => c.Key == "CompareType").Value;
                    var Value2 = validationSetting.Param.First(c => c.Key == "Value2").Value;

                    // Value2 names either a property of this object or, written as 'Owner.Name',
                    // the property Name of the object held in this object's property Owner. A
                    // missing or null owner makes the setting pass. A name with more than one dot
                    // stays unsplit and finds no property.
                    string[] Value2Obj = Value2.Split('.');

                    var C = (object)this;
                    if (Value2Obj.Length == 2)
                    {
                        var cls = this.GetType().GetProperty(Value2Obj[0]);
                        if (cls != null)
                        {
                            C = cls.GetValue(this, null);
                            Value2 = Value2Obj[1];
                            if (C == null)
                                return null;
                        }
                        else
                            return null;
                    }


                    // Looked up on the owner object when Value2 was split, otherwise on this
                    // object; if it is not found, the setting passes.
                    var x = C.GetType().GetProperty(Value2);

                    if (prop != null && x != null)
                    {
                        var msg = validationSetting.Message;
                        // A message containing {0} or a {0:...} format gets the compared value
                        // inserted, so the text can state the limit.
                        if (msg.Contains("{0}") || msg.Contains("{0:"))
                        {
                            var v = x.GetValue(C, null);
                            msg = string.Format(msg, v);
                        }
                        return DateTimeCompareValidator.Validate(prop.GetValue(this, null) as DateTime?, msg, CompareType, x.GetValue(C, null) as DateTime?);
                    }
                    break;


                case "StringToIntCompareValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    CompareType = validationSetting.Param.First(c => c.Key == "CompareType").Value;
                    Value2 = validationSetting.Param.First(c => c.Key == "Value2").Value;
                    if (prop != null)
                    {
                        // Value2 must be an integer literal here. It is parsed only when the
                        // property exists, and int.Parse throws FormatException for any other
                        // text.
                        return StringToIntCompareValidator.Validate(prop.GetValue(this, null) as string, validationSetting.Message, CompareType, int.Parse(Value2));
                    }
                    break;


                case "MonthYearValidator":
                    // The validated value is taken from the property named by the MonthYear
                    // parameter, not from propertyName, which only selects the settings. The
                    // comparison itself goes to DateTimeCompareValidator.
                    var Month = validationSetting.Param.First(c => c.Key == "MonthYear").Value;
                    prop = this.GetType().GetProperty(Month);
                    CompareType = validationSetting.Param.First(c => c.Key == "CompareType").Value;
                    Value2 = validationSetting.Param.First(c => c.Key == "Value2").Value;

                    Value2Obj = Value2.Split('.');

                    var val = (object)this;
                    if (Value2Obj.Length == 2)
                    {
                        var cls = this.GetType().GetProperty(Value2Obj[0]);
                        if (cls != null)
                        {
                            val = cls.GetValue(this, null);
                            Value2 = Value2Obj[1];
                            if (val == null)
                                return null;
                        }
                        else
                            return null;
                    }


                    var y = val.GetType().GetProperty(Value2);

                    if (prop != null && y != null)
                    {
                        var msg = validationSetting.Message;
                        if (msg.Contains("{0}") || msg.Contains("{0:"))
                        {
                            var v = y.GetValue(val, null);
                            msg = string.Format(msg, v);
                        }
                        return DateTimeCompareValidator.Validate(prop.GetValue(this, null) as DateTime?, msg, CompareType, y.GetValue(val, null) as DateTime?);
                    }
                    break;


                case "DecimalExCompareValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    CompareType = validationSetting.Param.First(c => c.Key == "CompareType").Value;
                    Value2 = validationSetting.Param.First(c => c.Key == "Value2").Value;

                    Value2Obj = Value2.Split('.');

                    val = (object)this;
                    if (Value2Obj.Length == 2)
                    {
                        var cls = this.GetType().GetProperty(Value2Obj[0]);
                        if (cls != null)
                        {
                            val = cls.GetValue(this, null);
                            Value2 = Value2Obj[1];
                            if (val == null)
                                return null;
                        }
                        else
                            return null;
                    }

                    // Value2 can be a literal or a property returning DecimalEx. Because of the
                    // split above, a literal reaches TryParse only when it has no dot, e.g. '100',
                    // and TryParse follows the current culture. A property of another type leaves
                    // val2 null, and the setting passes.
                    DecimalEx val2 = null;
                    decimal val3;
                    if (decimal.TryParse(Value2, out val3))
                    {
                        val2 = new DecimalEx() { Value = val3 };
                    }
                    else
                    {
                        var y2 = val.GetType().GetProperty(Value2);
                        if (y2 != null)
                            val2 = y2.GetValue(val, null) as DecimalEx;
                    }



                    if (val2 != null && prop != null)
                    {
                        var msg = validationSetting.Message;
                        if (msg.Contains("{0}") || msg.Contains("{0:"))
                        {
                            var v = val2;
                            // The DecimalEx object itself is formatted, so its string form appears
                            // in the message.
                            msg = string.Format(msg, v);
                        }
                        return DecimalExCompareValidator.Validate(prop.GetValue(this, null) as DecimalEx, msg, CompareType, val2);
                    }
                    break;


                case "IntegerCompareValidator":
                    prop = this.GetType().GetProperty(propertyName);
                    CompareType = validationSetting.Param.First(c => c.Key == "CompareType").Value;
                    Value2 = validationSetting.Param.First(c => c.Key == "Value2").Value;

                    Value2Obj = Value2.Split('.');

                    val = (object)this;
                    if (Value2Obj.Length == 2)
                    {
                        var cls = this.GetType().GetProperty(Value2Obj[0]);
                        if (cls != null)
                        {
                            val = cls.GetValue(this, null);
                            Value2 = Value2Obj[1];
                            if (val == null)
                                return null;
                        }
                        else
                            return null;
                    }

                    // Same literal-or-property rule as for DecimalEx. The property must yield an
                    // int; otherwise val4 stays null and the setting passes.
                    int? val4 = null;
                    int val5;
                    if (int.TryParse(Value2, out val5))
                    {
                        val4 = val5;
                    }
                    else
                    {
                        var y2 = val.GetType().GetProperty(Value2);
                        if (y2 != null)
                            val4 = y2.GetValue(val, null) as int?;
                    }



                    if (val4 != null && prop != null)
                    {
                        var msg = validationSetting.Message;
                        if (msg.Contains("{0}") || msg.Contains("{0:"))
                        {
                            var v = val4;
                            msg = string.Format(msg, v);
                        }
                        // A null value passes, as in the other compare validators. The cast throws
                        // when the validated property is not an int.
                        var propValue = prop.GetValue(this, null);
                        if (propValue == null)
                            return null;
                        return IntegerCompareValidator.Validate((int)propValue, msg, CompareType, (int)val4.Value);
                    }
                    break;
                case "DateTimeGreaterNow":

                    prop = this.GetType().GetProperty(propertyName);
                    if (prop != null)
                    {
                        // Here the Value2 parameter names another DateTime property of this
                        // object; the CompareType variable just holds that name.
                        CompareType = validationSetting.Param.First(c => c.Key == "Value2").Value;
                        var propTime = this.GetType().GetProperty(CompareType);

                        var valueData = propTime != null ? propTime.GetValue(this, null) as DateTime? : null;

                        // Without that second date, the value is compared with today's date using
                        // GreaterOrEqual.
                        if (propTime == null || valueData == null)
                            return DateTimeCompareValidator.Validate(prop.GetValue(this, null) as DateTime?, validationSetting.Message, "GreaterOrEqual", DateTime.Now.Date);

                        var resp1 = DateTimeCompareValidator.Validate(prop.GetValue(this, null) as DateTime?, validationSetting.Message, "GreaterOrEqual", DateTime.Now.Date);
                        var resp2 = DateTimeCompareValidator.Validate(prop.GetValue(this, null) as DateTime?, validationSetting.Message, "Equal", propTime.GetValue(this, null) as DateTime?);
                        // The setting fails only when both checks return a message, so passing
                        // either comparison is enough: the one against today or equality with the
                        // other date.
                        if (resp1 != null && resp2 != null)
                            return validationSetting.Message;
                    }

                    break;

            }


            return null;
        }

        /// <summary>
        /// Object-level errors are not reported; all messages come from the per-property indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }



        /// <summary>
        /// Stops at the first failure. A nested DtoDataBaseValidate property, or a collection of
        /// them, is judged by its own settings, and this object's settings for that property name
        /// are not checked. Covariance lets a List of a derived DTO type match the collection test.
        /// Null values fall through to the indexer.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                foreach (var prop in this.GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
                {
                    var val = prop.GetValue(this, null);
                    if (val is DtoDataBaseValidate)
                    {
                        if (!((DtoDataBaseValidate)val).IsValid)
                            return false;
                    }
                    else if (val is IEnumerable<DtoDataBaseValidate>)
                    {
                        foreach (var item in (val as IEnumerable<DtoDataBaseValidate>))
                        {
                            if (!item.IsValid)
                                return false;
                        }
                    }
                    else if (!String.IsNullOrEmpty(this[prop.Name]))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Uses the same traversal as IsValid but collects every message, nested ones included, in
        /// the order reflection returns the properties. An empty list means valid.
        /// </summary>
        [XmlIgnore]
        public List<string> Errors
        {
            get
            {
                var retVal = new List<string>();
                foreach (var prop in this.GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
                {
                    var val = prop.GetValue(this, null);
                    if (val is DtoDataBaseValidate)
                    {

                        foreach (var s in (val as DtoDataBaseValidate).Errors)
                        {
                            retVal.Add(s);
                        }
                    }
                    else if (val is IEnumerable<DtoDataBaseValidate>)
                    {
                        foreach (var item in (val as IEnumerable<DtoDataBaseValidate>))
                        {
                            foreach (var s in item.Errors)
                            {
                                retVal.Add(s);
                            }
                        }
                    }
                    else
                    {
                        var err = this[prop.Name];
                        if (!String.IsNullOrEmpty(err))
                        {
                            retVal.Add(err);
                        }
                    }
                }
                return retVal;
            }
        }

        [XmlIgnore]
        public string ErrorsString
        {
            get
            {
                // Each error becomes one line. Errors A and B give ' - A', a newline, ' - B' and a
                // newline; no errors give an empty string.
                var retVal = string.Empty;

                foreach (var err in Errors)
                {
                    retVal += " - " + err + System.Environment.NewLine;
                }
                return retVal;
            }
        }
        /// <summary>
        /// DataMember keeps the settings in data-contract serialization, while XmlIgnore leaves
        /// them out of XML. A null list makes every property pass.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public List<ValidationSetting> Validation { get; set; }
    }

    /// <summary>
    /// Pouzit uvnitr DTO pokud se nema vyrabet SQL update pro daný atribut.
    /// </summary>
    public class NehlidejZmenuAttribute : Attribute
    {

    }

}
