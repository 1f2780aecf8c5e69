/*
 * Data-contract records that pair an ID key with a number and name and print as "Number - Name",
 * plus a subclass that adds a decimal Amount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.OtherEntity
{
    [Serializable]
    [DataContract]
    public class NumberNameEntity
    {
         /// <summary>
         /// Key and Required mark ID as the identity for consumers of data annotations.
         /// </summary>
         [Required]
         [DataMember]
         [Key]
         public int ID
         {
             get;
             set;
         }
         [DataMember]
         public string Number
         {
             get;
             set;
         }
         [DataMember]
         public string Name
         {
             get;
             set;
         }

         /// <summary>
         /// A null Number or Name prints as empty, so Number="01" with Name=null gives "01 - ".
         /// </summary>
         public override string ToString()
         {
             return string.Format("{0} - {1}", this.Number, this.Name);
         }
    }
    
     [DataContract]
     public class NumberNameEntityEx : NumberNameEntity
    {
         [DataMember]
         public decimal Amount
         {
             get;
             set;
         }
    }
}
