/*
 * Loads the form named by formId into protected fields for the page: its content, entity, size and
 * fields per row. Two static page methods serve client script. BuildBillContent passes a field
 * selection to FormUtil. Save writes content, size and drop-downs through FormData.SaveContent and
 * then drops the form from CacheUtil.
 */
using System;
using System.Linq;
using System.Web.Services;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.FormDesign
{
    /// <summary>
    /// 表单设计器：表单（formId）的内容在页面中编辑；选中实体的字段后由 FormUtil 生成内容；保存内容和大小（cols：每行字段数）
    /// </summary>
    public partial class FormDesigner : BasePage
    {
        protected string BillHTML;
        protected int FormID, EntityID, FieldsEachRow, Width, Height;

        protected void Page_Load(object sender, EventArgs e)
        {
            FormID = int.Parse(Request["formId"]);
            // First throws when no form has this ID, so formId must name an existing form.
            FD_Forms form = new Entities().FD_Forms.First(f => f.ID == FormID);
            Title = form.Name;
            BillHTML = form.Content;
            EntityID = form.EntityID;
            // A form with no stored size opens at 800 by 600.
            Width = form.Width ?? 800;
            Height = form.Height ?? 600;
            // Without cols the layout puts 2 fields in each row; a non-numeric cols makes
            // int.Parse throw.
            FieldsEachRow = Request["cols"] == null ? 2 : int.Parse(Request["cols"]);
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        }

        /// <summary>
        /// 按选中的字段生成表单内容：HTML，换页符，子表下拉框的 JSON
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string BuildBillContent(int entityId, int fieldsEachRow, string fields)
        {
            return FormUtil.BuildBillContent(entityId, fieldsEachRow, fields);
        }

        /// <summary>
        /// 保存表单的内容和大小（dropDowns 为 null 时子表下拉框不变），丢弃缓存的表单
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static void Save(int formId, string content, int? width, int? height, string dropDowns)
        {
            FormData.SaveContent(new Entities(), formId, content, width, height, dropDowns);
            // The cache entry is removed only after the save has returned.
            CacheUtil.RemoveForm(formId);
        }
    }
}
