/*
 * Serializable badge entity that joins card data with the holder's details. The card data covers
 * badge, facility, PIN, dates, APB area and set. The holder's details are name, company,
 * department and a list of UserField values. Many flags and numbers are nullable, so a record can
 * leave them unset.
 */
using System;
using System.Collections.Generic;

namespace VelriRex.KnownObjects.entities
{
    /// <summary>
    /// 标册信息
    /// </summary>
    [Serializable]
    public class BadgeA
    {

        #region Model

        public Guid PersonID { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public long Badge { get; set; }
        public int Facility { get; set; }
        public int? Pin { get; set; }
        /// <summary>
        /// 是否启动
        /// </summary>
        public bool? Enabled { get; set; }
        public DateTime? ActvDate { get; set; }
        public DateTime? ExprDate { get; set; }
        /// <summary>
        /// VehicleTag, like Enabled, is bool? here, while BadgeInfo codes Enabled as an int. Moving
        /// values between the two therefore needs a rule for null.
        /// </summary>
        public bool? VehicleTag { get; set; }
        public int? APBArea { get; set; }
        public int? APBSet { get; set; }
        public int BadgeType { get; set; }
        /// <summary>
        /// 姓
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// 名
        /// </summary>
        public string FrstName { get; set; }
        public string MiddleName { get; set; }
        /// <summary>
        /// CompanyID is a non-nullable int and stays 0 when unset, unlike the nullable fields.
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 部门名
        /// </summary>
        public string DepartmentName { get; set; }
        /// <summary>
        /// 用户字段称号 UserFields
        /// </summary>
        public List<UserField> UserFields { get; set; }
        #endregion Model

    }
}
