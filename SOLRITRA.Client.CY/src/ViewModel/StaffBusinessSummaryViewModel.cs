/*
 * Backs a staff business summary screen with a date range, business date, staff filter, paging and
 * a business-mode filter, plus the summary list and the bill DataTable. Every public setter raises
 * PropertyChanged. Setting TotalNumber also recalculates TotalPager from PageSize, so PageSize
 * must hold its final value before the record count arrives.
 */
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class StaffBusinessSummaryViewModel : INotifyPropertyChanged
    {
        private string dateStart;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string DateStart { get { return dateStart; } set { dateStart = value; OnPropertyChanged("DateStart"); } }
        private string dateEnd;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string DateEnd { get { return dateEnd; } set { dateEnd = value; OnPropertyChanged("DateEnd"); } }
        private string businessDate;
        /// <summary>
        /// 营业日期(双击查看营业额列表专用)
        /// </summary>
        public string BusinessDate
        {
            get
            {
                return businessDate;
            }

            set
            {
                businessDate = value;
                OnPropertyChanged("BusinessDate");
            }
        }

        private string staffCode;
        /// <summary>
        /// 员工编码(进度条查询页用到)
        /// </summary>
        public string StaffCode
        {
            get
            {
                return staffCode;
            }

            set
            {
                staffCode = value;
                OnPropertyChanged("StaffCode");
            }
        }

        /// <summary>
        /// Pages are counted from 1.
        /// </summary>
        private int pageIndex = 1;
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get
            {
                return pageIndex;
            }

            set
            {
                pageIndex = value;
                OnPropertyChanged("PageIndex");
            }
        }

        /// <summary>
        /// Defaults to 20 rows and is used as the divisor when TotalPager is derived.
        /// </summary>
        private int pageSize = 20;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                return pageSize;
            }

            set
            {
                pageSize = value;
                OnPropertyChanged("PageSize");
            }
        }

        private int totalNumber;
        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalNumber
        {
            get
            {
                return totalNumber;
            }

            // TotalPager is ceil(TotalNumber / PageSize): 45 records at 20 per page give 3 pages,
            // 40 give 2, and 0 give 0. A PageSize of 0 makes the decimal division throw
            // DivideByZeroException.
            set
            {
                totalNumber = value;
                // The cast to decimal keeps the fractional part, so Math.Ceiling can round a
                // partial page up instead of integer division truncating it.
                TotalPager = (int)Math.Ceiling(totalNumber / (decimal)PageSize);
                OnPropertyChanged("TotalNumber");
            }
        }

        private int totalPager;

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPager
        {
            get
            {
                return totalPager;
            }

            // TotalPager can only be set from within this class, through TotalNumber's setter.
            private set
            {
                totalPager = value;
                OnPropertyChanged("TotalPager");
            }
        }

        private BusinessModel? currentBusinessModel = null;
        /// <summary>
        /// 营业模式(全部null，正餐0，快餐1)
        /// </summary>
        public BusinessModel? CurrentBusinessModel
        {
            get
            {
                return currentBusinessModel;
            }

            set
            {
                currentBusinessModel = value;
                OnPropertyChanged("CurrentBusinessModel");
            }
        }

        /// <summary>
        /// Builds a new dictionary on every read, pairing each display label with its filter value.
        /// The "所有" entry maps to null, which stands for no business-mode filter.
        /// </summary>
        public Dictionary<string, BusinessModel?> BusinessModelList
        {
            get
            {
                Dictionary<string, BusinessModel?> dicBM = new Dictionary<string, BusinessModel?>();
                dicBM.Add("所有", null);
                dicBM.Add("正餐", BusinessModel.Dinner);
                dicBM.Add("快餐", BusinessModel.FastFood);
                return dicBM;
            }
        }

        private List<KeyValueOptionDto<string, object>> summarys;
        /// <summary>
        /// 营业统计
        /// </summary>
        public List<KeyValueOptionDto<string, object>> Summarys
        {
            get
            {
                return summarys;
            }

            set
            {
                summarys = value;
                OnPropertyChanged("Summarys");
            }
        }

        private DataTable bills;
        /// <summary>
        /// 营业额分析详情
        /// </summary>
        public DataTable Bills
        {
            get
            {
                return bills;
            }

            set
            {
                bills = value;
                OnPropertyChanged("Bills");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
