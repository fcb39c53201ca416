/*
 * Carries one row of a report on cloud objects: the object name, the time of the event and its
 * description. Each column has a display name and the row has a debugger summary.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    /// <summary>
    /// Данные для отчета объектов в облаке
    /// </summary>
    [DebuggerDisplay("O:{Object}, D:{DateTime}, D:{Description}")]
    public class CloudReportDto {

        /// <summary>
        /// Название объекта
        /// </summary>
        [Display(Name = "Имя обьекта")]
        public string Object { get; set; }

        /// <summary>
        /// DateTime cannot be null, so an unset value reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "Время возникновения события")]
        public DateTime DateTime { get; set; }

        [Display(Name = "Описание события")]
        public string Description { get; set; }

    }
}
