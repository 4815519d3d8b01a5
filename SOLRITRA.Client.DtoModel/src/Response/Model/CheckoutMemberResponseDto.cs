/*
 * Holds the member card summary that StoreTableInfoResponseDto exposes as LastCheckoutMemberInfo.
 * Unlike the plain dtos around it, each property here is backed by a private field. Every setter
 * stores the value and then calls OnPropertyChanged from ViewModelBaseDto with the property's own
 * name, even when the new value equals the old one.
 */
using SOLRITRA.Client.DtoModel;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    public class CheckoutMemberResponseDto: ViewModelBaseDto
    {
        /// <summary>
        /// Assigning these fields directly skips the OnPropertyChanged call that the setters make.
        /// </summary>
        private string cardId;
        private string cardNo;
        private string name;
        private decimal balance;
        private long inegral;
        private string gradeName;

        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string CardId
        {
            get
            {
                return this.cardId;
            }
            set
            {
                this.cardId = value;
                // The field is written before OnPropertyChanged runs, so anything that reads
                // CardId during that call already sees the new value.
                this.OnPropertyChanged("CardId");
            }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
                this.OnPropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// 会员名
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 会员卡消费余额
        /// </summary>
        public decimal Balance
        {
            get
            {
                return this.balance;
            }
            set
            {
                this.balance = value;
                this.OnPropertyChanged("Balance");
            }
        }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public long Inegral
        {
            get
            {
                return this.inegral;
            }
            set
            {
                this.inegral = value;
                // The string must match the property name exactly, including the spelling Inegral,
                // or it names no property of this class.
                this.OnPropertyChanged("Inegral");
            }
        }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string GradeName
        {
            get
            {
                return this.gradeName;
            }
            set
            {
                this.gradeName = value;
                this.OnPropertyChanged("GradeName");
            }
        }
    }
}
