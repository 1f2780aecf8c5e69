/*
 * Reads and writes workflow data through raw SQL on an Entities context. It covers paged lists of
 * flow instances a user started, handled or manages, with matching counts, plus drafts and their
 * deletion, the released flows a user may start, and removal of a flow definition with its runtime
 * rows. Paged queries take a zero-based page index and splice a caller-built condition into the
 * inner filter, and ReadFlowInstanceCount repeats the same three filters so counts line up with
 * pages. ExportFlow serializes a loaded flow graph plus a table of form names to Base64, and
 * ImportFlow reverses it, resolving form names to local form IDs and rebuilding the graph as new
 * unreleased entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Collections;
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.Common;
using EVTARIA.BPMN.Web.Common.FlowEngine;

namespace EVTARIA.BPMN.Web.DAO
{
	/// <summary>
	/// Stateless helpers; every method takes the caller's Entities context, so connection lifetime
	/// and SaveChanges timing stay with the caller except where ImportFlow saves itself.
	/// </summary>
	internal static class FlowMan
	{
		/// <summary>
		/// Returns one row per unhandled type-1 message on instances this user started, so an
		/// instance with several pending receivers appears several times with the same ID. Number
		/// is always empty and Name is the receiver's name.
		/// </summary>
		internal static List<NumberNameEntity> GetUndealTaskOwners(Entities objContext, int starterId)
		{
			// The left join plus "is null" test drops instances that some activity instance points
			// to as its sub-flow, keeping only top-level instances.
			return objContext.ExecuteStoreQuery<NumberNameEntity>(
				@"select fi.ID,'' as NUmber,u.Name
from FM_FlowInstance fi
inner join Sys_Message m on m.FlowInstanceID=fi.ID and m.Type=1 and m.IsDealed=0
inner join sys_user u on u.ID=m.Receiver
left join FM_ActivityInstance ai on ai.SubFlowInstanceID = fi.ID
where fi.Starter=@starter and ai.SubFlowInstanceID is null", new SqlParameter("@starter", starterId)).ToList();
		}

		/// <summary>
		/// Lists top-level instances started by the user, newest ID first, one page at a time.
		/// </summary>
		internal static IEnumerable<MyApplication> GetMyApplication(Entities objContext, string condition, int starterId, int pageIndex, int pageSize)
		{
			// Paging keeps the top (pageIndex+1)*pageSize rows by descending ID and then those
			// with rowno above pageIndex*pageSize. For example, pageIndex 2 and pageSize 10 give
			// top 30 and rowno > 20, so rows 21 to 30. The condition text is inserted verbatim
			// after the starter filter, so it must start with a connective such as "and".
			return objContext.ExecuteStoreQuery<MyApplication>(
				string.Format(
@"
select fi.ID, f.Name as FlowName, fm.Name as FormName, fi.CurExeMan, fi.CurActivities,
fi.StartTime, fi.UpdateTime as LastUpdateTime, fi.State, f.ID as FlowID, fm.ID as FormID , fi.BizID
from FM_FlowInstance fi 
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
inner join(
select id from (select top {0} ROW_NUMBER() over (order by fi.id desc) rowno, fi.id from FM_FlowInstance fi
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
left join FM_ActivityInstance ai on ai.SubFlowInstanceID = fi.ID 
where fi.Starter=@uid and ai.SubFlowInstanceID is null {1}
) sub where sub.rowno>{2}) t on fi.id=t.id", (pageIndex + 1) * pageSize, condition, pageIndex * pageSize), new SqlParameter("@uid", starterId));
		}

		/// <summary>
		/// Lists instances in which the user has handled at least one message, paged the same way
		/// as GetMyApplication.
		/// </summary>
		internal static IEnumerable<MyApplication> GetMyDealeadFlowInstances(Entities objContext, string condition, int id, int pageIndex, int pageSize)
		{
			// The innermost select distinct collapses several handled messages on one instance to
			// a single ID before numbering, so each instance takes one slot on a page. The
			// condition follows "where 1=1" and may use the fi, f and fm aliases.
			return objContext.ExecuteStoreQuery<MyApplication>(
				string.Format(
@"
select fi.ID, f.Name as FlowName, fm.Name as FormName, fi.CurExeMan, fi.CurActivities,
fi.StartTime, fi.UpdateTime as LastUpdateTime, fi.State, f.ID as FlowID, fm.ID as FormID , fi.BizID
from FM_FlowInstance fi 
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
inner join (select id from (select top {0} row_number() over (order by sub.id desc) rowno,sub.id from (select distinct fi.id from Sys_Message m
inner join fm_flowinstance fi on m.flowinstanceid=fi.id
where m.IsDealed = 1 and m.Receiver=@uid) sub
inner join FM_FlowInstance fi on sub.id=fi.id
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
where 1=1 {1}
 ) t where t.rowno > {2}) scope on scope.id=fi.ID", (pageIndex + 1) * pageSize, condition, pageIndex * pageSize), new SqlParameter("@uid", id));
		}

		/// <summary>
		/// Lists running instances whose flow definition names the user as a non-owner, either
		/// directly or through one of their roles. These are instances the user supervises rather
		/// than starts.
		/// </summary>
		internal static IEnumerable<MyApplication> GetMyManagedFlowInstances(Entities objContext, string condition, int id, int pageIndex, int pageSize)
		{
			// State is limited to 1 or 5, and matching goes through f.FlowDefineID, so every
			// version of a definition counts. Duplicates from "union all" do no harm inside "in".
			// Paging works as in GetMyApplication.
			return objContext.ExecuteStoreQuery<MyApplication>(
				string.Format(
@"
select fi.ID, f.Name as FlowName, fm.Name as FormName, fi.CurExeMan, fi.CurActivities,
fi.StartTime, fi.UpdateTime as LastUpdateTime, fi.State, f.ID as FlowID, fm.ID as FormID , fi.BizID
from FM_FlowInstance fi
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
inner join (
select id from (select top {0} ROW_NUMBER() over (order by fi.id desc) rowno, fi.id from FM_FlowInstance fi
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
where  fi.state in (1,5) and  f.FlowDefineID in (
select FlowID from FM_FlowPeople 
where IsOwner = 0 and UserID=@uid
union all
select fp.FlowID from FM_FlowPeople fp
inner join Sys_UserRole ur on fp.RoleID=ur.RoleID
where fp.IsOwner = 0 and ur.UserID=@uid) {1}) sub where sub.rowno>{2}) t on fi.id=t.id", (pageIndex + 1) * pageSize, condition, pageIndex * pageSize), new SqlParameter("@uid", id));
		}

		/// <summary>
		/// Returns every saved draft the user owns, with the flow and form names joined in. ToList
		/// runs the query before the method returns.
		/// </summary>
		internal static IEnumerable<MyDraft> GetMyDrafts(Entities objContext, int id)
		{
			return objContext.ExecuteStoreQuery<MyDraft>(
					@"select fb.ID, f.Name as FlowName, fm.Name as FormName, fb.CreateTime, f.ID as FlowID, fm.ID as FormID, fb.BizID, fb.EntityID
from FM_FlowBiz fb
inner join FM_Flow f on fb.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
where fb.UserID = @id",
					new SqlParameter("@id", id)).ToList();
		}

		/// <summary>
		/// Deletes a draft's FM_FlowBiz row and, when its entity has a table, the business row that
		/// the draft points to.
		/// </summary>
		internal static void DeleteMyDraft(Entities objContext, MyDraft draft)
		{
			// FirstOrDefault yields null when no MD_Entity row matches the draft's EntityID, which
			// selects the second branch.
			string tableName = objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@id", new SqlParameter("@id", draft.EntityID)).FirstOrDefault();
			if (tableName != null)
			{
				// The table name is formatted into the SQL text, and both deletes are sent as one
				// batch with the business row first.
				objContext.ExecuteStoreCommand(string.Format(
@"delete from {0} where ID=@id1 delete from FM_FlowBiz where ID = @id2", tableName), new SqlParameter("@id1", draft.BizID), new SqlParameter("@id2", draft.ID));
			}
			else
			{
				// Without a known table, only the draft record is removed and any business data
				// stays.
				objContext.ExecuteStoreCommand(
					@"delete from FM_FlowBiz where ID = @id2",
					new SqlParameter("@id2", draft.ID));
			}
		}

		/// <summary>
		/// Lists released, defined flows that are not sub-flow-only and that the user may start.
		/// Access comes through all-users, direct ownership, role, position, or organization
		/// membership via dbo.IsBelongToOrg, ordered by group and then number.
		/// </summary>
		internal static EntityCollection<FM_Flow> GetReleasedFlow(Entities objContext, int userId, bool onlyMyFavorate)
		{
			// Opens a separate ADO.NET connection built from the context's store connection
			// string, so these rows are read outside the context and are not tracked by it.
			using (SqlConnection connection = new SqlConnection(((System.Data.EntityClient.EntityConnection)(object)objContext.Connection).StoreConnection.ConnectionString))
			{
				connection.Open();

				// userId is an int formatted into the text. With onlyMyFavorate true, the inner
				// join keeps only flows that have a type-2 US_Settings row for this user;
				// otherwise, the left join keeps every flow and leaves UFID null when there is
				// none.
				SqlCommand cmd = new SqlCommand(
					string.Format(@"select f.ID, f.Name, f.Icon, f.Description, f.FormID, f.GroupID, f.GroupName, uf.ID as UFID from (select a.ID,a.Number,a.Name,a.Icon,a.Description, a.FormID, b.ID as GroupID, b.Name as GroupName from FM_Flow  a
                                            inner join MD_EntityGroup b on a.GroupID=b.ID
                                            where a.OnlyAsSubFlow = 0 and a.IsDefine=1 and a.IsReleased=1 and a.ID in (
                                            select ID as FlowID from FM_Flow where AllUsers=1
                                            union all
                                            select FlowID from FM_FlowPeople 
                                            where IsOwner = 1 and UserID={0}
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join Sys_UserRole ur on fp.RoleID=ur.RoleID
                                            where fp.IsOwner = 1 and fp.RoleID > 0 and ur.UserID={0}
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join HR_Employee e on fp.PositionID=e.Position
                                            where fp.PositionID > 0 and fp.IsOwner=1 and e.[User]={0}
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join HR_Employee e on dbo.IsBelongToOrg(e.Organization, fp.OrgID) = 1
                                            where fp.OrgID > 0 and fp.IsOwner=1 and e.[User]={0})) f
											{1} join US_Settings uf on f.ID=uf.Setting and uf.UserID={0} and uf.Type=2 order by f.GroupID, f.Number", userId, onlyMyFavorate ? "inner" : "left"),
					connection);

				// Columns are read by position, so this mapping depends on the select order of ID,
				// Name, Icon, Description, FormID, GroupID, GroupName and UFID.
				SqlDataReader dr = cmd.ExecuteReader();
				EntityCollection<FM_Flow> flows = new EntityCollection<FM_Flow>();

				while (dr.Read())
				{
					// Column 6, the group name, is carried in AfterMethodName, and IsReleased is
					// set to whether UFID is null. With the left join, it is true for flows
					// without a favorite row and false for favorites.
					flows.Add(new FM_Flow()
					{
						ID = dr.GetInt32(0),
						Name = dr.GetString(1),
						Icon = dr.IsDBNull(2) ? null : (byte[])dr.GetValue(2),
						Description = dr.IsDBNull(3) ? null : dr.GetString(3),
						FormID = dr.GetInt32(4),
						GroupID = dr.GetInt32(5),
						AfterMethodName = dr.GetString(6),
						IsReleased = dr.IsDBNull(7)
					});
				}

				// The reader is closed before the using block disposes the connection. The
				// returned collection holds detached entities.
				dr.Close();

				return flows;
			}
		}

		/// <summary>
		/// 获取已发布的流程
		/// </summary>
		/// <param name="objContext"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public static IList<Flow> GetReleasedFlow(Entities objContext, Int32 userId)
		{
			// Applies the same access rules as the overload above, but passes the user as a
			// parameter. It has no group or favorite data and orders by flow number only.
			return objContext.ExecuteStoreQuery<Flow>
                (@"select a.ID,a.Name,a.Icon,a.Description, a.FormID from FM_Flow  a
                                            where a.OnlyAsSubFlow = 0 and a.IsDefine=1 and a.IsReleased=1 and a.ID in (
                                            select ID as FlowID from FM_Flow where AllUsers=1
                                            union all
                                            select FlowID from FM_FlowPeople 
                                            where IsOwner = 1 and UserID=@userid
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join Sys_UserRole ur on fp.RoleID=ur.RoleID
                                            where fp.IsOwner = 1 and fp.RoleID > 0 and ur.UserID=@userid
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join HR_Employee e on fp.PositionID=e.Position
                                            where fp.PositionID > 0 and fp.IsOwner=1 and e.[User]=@userid
                                            union all
                                            select fp.FlowID from FM_FlowPeople fp
                                            inner join HR_Employee e on dbo.IsBelongToOrg(e.Organization, fp.OrgID) = 1
                                            where fp.OrgID > 0 and fp.IsOwner=1 and e.[User]=@userid) order by a.Number",
                  new SqlParameter("@userid", userId)).ToList();
        }

		/// <summary>
		/// Finds a released, defined flow whose form is bound to the entity stored in the given
		/// table. FirstOrDefault returns 0 when none matches, and "top 1" without an order picks an
		/// arbitrary one when several match.
		/// </summary>
		public static int GetFlowIDByTableName(Entities objContext, string tableName)
		{
			return objContext.ExecuteStoreQuery<int>(
@"select top 1 f.ID from FM_Flow f
inner join FD_Forms form on f.FormID=form.ID
inner join MD_Entity e on form.EntityID=e.ID
where e.TableName=@tn and f.IsReleased=1 and f.IsDefine=1", new SqlParameter("@tn", tableName)).FirstOrDefault();
		}

		/// <summary>
		/// Removes a flow definition, every flow row whose FlowDefineID points to it, and all
		/// runtime data of their instances.
		/// </summary>
		public static void DropReleasedFlow(Entities objContext, int flowId)
		{
			// The deletes run in a fixed order: messages, activity instances and line instances
			// first, then flow instances, drafts, and finally the flows. Rows that reference an
			// instance or flow go before the row they reference.
			objContext.ExecuteStoreCommand(
				@"
                                            delete Sys_Message
                                            from Sys_Message m
                                            inner join FM_ActivityInstance ai on m.ActivityInstanceID=ai.ID
                                            inner join FM_FlowInstance fi on ai.FlowInstanceID=fi.ID
                                            inner join FM_Flow f on fi.FlowID = f.ID
                                            where f.FlowDefineID=@id

                                            delete FM_ActivityInstance
                                            from FM_ActivityInstance ai
                                            inner join FM_FlowInstance fi on ai.FlowInstanceID=fi.ID
                                            inner join FM_Flow f on fi.FlowID = f.ID
                                            where f.FlowDefineID=@id

                                            delete FM_LineInstance
                                            from FM_LineInstance li
                                            inner join FM_FlowInstance fi on li.FlowInstanceID=fi.ID
                                            inner join FM_Flow f on fi.FlowID = f.ID
                                            where f.FlowDefineID=@id

                                            delete FM_FlowInstance
                                            from FM_FlowInstance fi 
                                            inner join FM_Flow f on fi.FlowID = f.ID
                                            where f.FlowDefineID=@id

                                            delete FM_FlowBiz
                                            from FM_FlowBiz fb 
                                            inner join FM_Flow f on fb.FlowID = f.ID
                                            where f.FlowDefineID=@id

                                            delete FM_Flow where ID=@id or FlowDefineID=@id
                                            ", new SqlParameter("@id", flowId));
		}

		/// <summary>
		/// 导出流程
		/// </summary>
		/// <param name="id">要导出的流程ID</param>
		/// <returns>导出信息</returns>
		public static string ExportFlow(Entities objContext, int id)
		{
			// Stays null when no flow has the given ID.
			string res = null;
			FM_Flow f = objContext.FM_Flow.FirstOrDefault(x => x.ID == id);
			if (f != null)
			{
				//导出流程信息
				Hashtable names = new Hashtable();
				// Key 0 holds the flow's main form name, and each activity property with a form is
				// keyed by its own ID. ImportFlow uses these keys to find local forms by name.
				names.Add(0, f.FD_Forms.Name);
				foreach (FM_Elements e in f.FM_Elements.ToArray())
				{
					// Enumerating each navigation collection loads it into the flow's object
					// graph, so the serializer sees these children. A collection never enumerated
					// here would not be carried in the export.
					e.FM_ActivityFormContainerVisible.ToArray();
					e.FM_ActivityFormControlEditable.ToArray();
					foreach (FM_ActivityProperty p in e.FM_ActivityProperty.ToArray())
					{
						p.FM_ActivityCustomActions.ToArray();
						if (p.FD_Forms != null)
						{
							names.Add(p.ID, p.FD_Forms.Name);
						}
					}

					foreach (FM_AdapterProp p in e.FM_AdapterProp.ToArray())
					{
						p.FM_AdapterMapping.ToArray();
						p.FM_WSParam.ToArray();
					}
				}
				f.FM_Lines.ToArray();

				// The export is a Hashtable with a single entry whose key is the form-name table
				// and whose value is the flow, serialized and Base64-encoded.
				res = Convert.ToBase64String(SerializeUtil.Serialize(new Hashtable
				{
					{names, f}
				}));
			}
			return res;
		}

		/// <summary>
		/// 获取当前系统中表单表的ID号
		/// </summary>
		/// <param name="id">原始ID</param>
		/// <param name="formNames">原系统中ID和姓名对应关系</param>
		/// <param name="newFormIds">新系统中姓名和ID对应关系</param>
		/// <returns>当前系统中表单表的ID号</returns>
		private static int GetNewFormID(int id, Hashtable formNames, Hashtable newFormIds)
		{
			// Resolves an old form reference in two steps, from the exported ID to the form name
			// and from the name to the local form ID. If the ID has no name entry, the lookup key
			// is null and the Hashtable indexer throws.
			return (int)newFormIds[(string)formNames[id]];
		}

		/// <summary>
		/// 导入流程
		/// </summary>
		/// <param name="data">数据</param>
		/// <param name="groupId">流程分组ID</param>
		/// <returns>信息</returns>
		public static string ImportFlow(Entities objContext, byte[] data, int groupId)
		{
			// Holds either the first validation error or the success message of the last entry
			// imported.
			string res = null;
			Hashtable flows = SerializeUtil.Deserialize<Hashtable>(data);
			// Each entry is one exported flow, and ExportFlow writes exactly one, but several are
			// handled in order. SaveChanges runs per entry, so earlier flows stay saved if a later
			// one fails validation.
			foreach (DictionaryEntry v in flows)
			{
				#region 验证对表单的引用
				Hashtable ht = (Hashtable)v.Key;//格式说明：key为HashTable,保存ID和表单名称之间的对应关系
				Hashtable newFormIds = new Hashtable();//保存表单名称和id之间的对应关系，当前系统内的id
				// Every referenced form name must exist locally before anything from this entry is
				// built. The check returns an error message rather than throwing, and a name
				// shared by several keys is looked up once.
				foreach (DictionaryEntry v2 in ht)
				{
					string name = (string)v2.Value;
					if (!newFormIds.ContainsKey(name))
					{
						FD_Forms form = objContext.FD_Forms.FirstOrDefault(x => x.Name == name);
						if (form == null)
						{
							res = string.Format("要导入的流程引用了表单\"{0}\"，但是当前系统未找到同名表单，请先建立表单", name);
							return res;
						}
						else
						{
							newFormIds.Add(name, form.ID);
						}
					}
				}
				#endregion

				#region 导入流程
				FM_Flow f = (FM_Flow)v.Value;

				// The copy gets the target group, a fresh creator and creation date, version 0 and
				// IsReleased false, so an imported flow must be released again before use. IDs are
				// left for the database to assign.
				FM_Flow df = new FM_Flow()
				{
					Number = f.Number,
					Name = f.Name,
					Icon = f.Icon,
					GroupID = groupId,
					FormID = FlowMan.GetNewFormID(0, ht, newFormIds),
					IsDefine = f.IsDefine,
					IsReleased = false,
					OnlyAsSubFlow = f.OnlyAsSubFlow,
					AfterMethodName = f.AfterMethodName,
					AllUsers = f.AllUsers,
					BeforeMethodName = f.BeforeMethodName,
					CreateDate = DateTime.Now,
					Creator = SessionHelper.CurrentUser.ID,
					Description = f.Description,
					Version = 0
				};

				// Maps each source element ID to its new copy, because lines store element IDs
				// that must be rewired to the new objects.
				Dictionary<int, FM_Elements> elementsDic = new Dictionary<int, FM_Elements>();

				//导入活动
				foreach (FM_Elements e in f.FM_Elements)
				{
					// Each element is rebuilt field by field, together with its visibility,
					// editability, adapter and activity-property children, and attached to the new
					// flow through navigation collections.
					FM_Elements de = new FM_Elements()
					{
						ElementType = e.ElementType,
						Height = e.Height,
						Width = e.Width,
						Left = e.Left,
						Name = e.Name,
						Top = e.Top,
						SubFlowID = e.SubFlowID
					};

					foreach (FM_ActivityFormContainerVisible ac in e.FM_ActivityFormContainerVisible)
					{
						de.FM_ActivityFormContainerVisible.Add(new FM_ActivityFormContainerVisible()
						{
							ContainerName = ac.ContainerName,
							ShowName = ac.ShowName,
							Visible = ac.Visible
						});
					}

					foreach (FM_ActivityFormControlEditable ec in e.FM_ActivityFormControlEditable)
					{
						de.FM_ActivityFormControlEditable.Add(new FM_ActivityFormControlEditable()
						{
							AllowNull = ec.AllowNull,
							ControlName = ec.ControlName,
							ShowName = ec.ShowName,
							Editable = ec.Editable,
							AssociateWithActivity = ec.AssociateWithActivity
						});
					}

					//导入自动活动
					foreach (FM_AdapterProp ap in e.FM_AdapterProp)
					{
						FM_AdapterProp dap = new FM_AdapterProp()
						{
							ConnectionID = ap.ConnectionID,
							SourceTable = ap.SourceTable,
							DestinationTable = ap.DestinationTable,
							RunSQL = ap.RunSQL,
							UseSameConnection = ap.UseSameConnection,
							WebCallMode = ap.WebCallMode,
							WebMethod = ap.WebMethod,
							WSURL = ap.WSURL
						};
						// AdapterID is copied from the source. The link to the new adapter comes
						// from adding to dap's collection.
						foreach (FM_AdapterMapping m in ap.FM_AdapterMapping)
						{
							dap.FM_AdapterMapping.Add(new FM_AdapterMapping()
							{
								AdapterID = m.AdapterID,
								ColumnName = m.ColumnName,
								Value = m.Value,
								ValueType = m.ValueType
							});
						}

						foreach (FM_WSParam wp in ap.FM_WSParam)
						{
							dap.FM_WSParam.Add(new FM_WSParam()
							{
								AdapterID = wp.AdapterID,
								Name = wp.Name,
								Note = wp.Note,
								Value = wp.Value,
								ParamType = wp.ParamType
							});
						}

						de.FM_AdapterProp.Add(dap);
					}

					// Registered before the lines loop runs, and the lines loop only starts after
					// all elements are registered. A duplicate source ID would make Add throw.
					elementsDic.Add(e.ID, de);


					//导入活动属性
					foreach (FM_ActivityProperty ap in e.FM_ActivityProperty)
					{
						// Each activity property needs a form-name entry under its old ID in ht,
						// or GetNewFormID throws. ExportFlow only writes entries for properties
						// that had a form.
						FM_ActivityProperty dap = new FM_ActivityProperty()
						{
							AllowRollback = ap.AllowRollback,
							DeleteAttachment = ap.DeleteAttachment,
							Description = ap.Description,
							EditAttachment = ap.EditAttachment,
							FormID = FlowMan.GetNewFormID(ap.ID, ht, newFormIds),
							Important = ap.Important,
							MailContent = ap.MailContent,
							Name = ap.Name,
							SendOuterEmail = ap.SendOuterEmail,
							ShowAttachment = ap.ShowAttachment,
							SendSMS = ap.SendSMS,
							Subject = ap.Subject,
							UploadAttachment = ap.UploadAttachment,
							RevisionDoc = ap.RevisionDoc,
							FinishDoc = ap.FinishDoc,
							SignDoc = ap.SignDoc,
							ViewAttachment = ap.ViewAttachment,
							ShowReject = ap.ShowReject,
							ShowRollbackTo = ap.ShowRollbackTo,
							ShowRollback = ap.ShowRollback,
							ShowAgreement = ap.ShowAgreement,
							ShowSuspend = ap.ShowSuspend,
							ShowJump = ap.ShowJump,
							JumpName = ap.JumpName,
							SuspendName = ap.SuspendName,
							ActorRate = ap.ActorRate,
							HandlerCount = ap.HandlerCount,
							CalcMode = ap.CalcMode,
							AgreementName = ap.AgreementName,
							RollbackName = ap.RollbackName,
							RollbackToName = ap.RollbackToName,
							RejectName = ap.RejectName,
							ShowForward = ap.ShowForward,
							ForwardName = ap.ForwardName,
							ShowArchive = ap.ShowArchive,
							ArchiveName = ap.ArchiveName,
							NoActorHandMode = ap.NoActorHandMode,
							TaskHour = ap.TaskHour,
							BeforeMethodName = ap.BeforeMethodName,
							AfterMethodName = ap.AfterMethodName,
							JointHearingField = ap.JointHearingField,
							JHOpinionViewable = ap.JHOpinionViewable,
							ArchiveOption = ap.ArchiveOption,
							ShowAgreeAndForward = ap.ShowAgreeAndForward,
							AgreeAndForwardName = ap.AgreeAndForwardName,
							SkipWhenSame = ap.SkipWhenSame,
							ShowSave = ap.ShowSave,
						};

						foreach (FM_ActivityCustomActions cc in ap.FM_ActivityCustomActions)
						{
							dap.FM_ActivityCustomActions.Add(new FM_ActivityCustomActions()
							{
								Name = cc.Name
							});
						}

						de.FM_ActivityProperty.Add(dap);
					}

					df.FM_Elements.Add(de);
				}

				//导入线路
				foreach (FM_Lines l in f.FM_Lines)
				{
					// The start and end elements resolve through elementsDic. An ID with no
					// matching element leaves that end null.
					df.FM_Lines.Add(new FM_Lines()
					{
						Condition = l.Condition,
						FM_Elements = FlowMan.GetElementByID(l.StartElement, elementsDic),
						FM_Elements1 = FlowMan.GetElementByID(l.EndElement, elementsDic),
						LineType = l.LineType,
						Name = l.Name,
						MethodName = l.MethodName
					});
				}

                // AddObject attaches the whole new graph, and the log entry is written before
                // SaveChanges, so both go in the same save.
                objContext.FM_Flow.AddObject(df);
                UserLogMan.AddLog("FM_Flow", df.Name, objContext, 2);
				objContext.SaveChanges();

				// Overwrites the message for each entry, so only the last imported flow is named.
				res = string.Format("导入流程\"{0} - {1} \"成功", df.Number, df.Name);
				#endregion
			}

			return res;
		}

		private static FM_Elements GetElementByID(int id, Dictionary<int, FM_Elements> de)
		{
			// Returns null instead of throwing when a line refers to an element that was not
			// exported.
			return de.ContainsKey(id) ? de[id] : null;
		}

		/// <summary>
		/// Counts rows for the paged lists. Type 0 matches GetMyApplication, type 1 matches
		/// GetMyDealeadFlowInstances, and any other value matches GetMyManagedFlowInstances.
		/// </summary>
		internal static int ReadFlowInstanceCount(Entities objContext, int type, string condition, int userId)
		{
			string sql = String.Empty;
			if (type == 0)
			{
				sql =
					@"select count(fi.ID) from FM_FlowInstance fi 
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
left join FM_ActivityInstance ai on ai.SubFlowInstanceID = fi.ID 
where fi.Starter=@uid and ai.SubFlowInstanceID is null";
			}
			else if (type == 1)
			{
				// Uses count(distinct) so an instance with several handled messages is counted
				// once, as it appears once in the paged list.
				sql =
					@"select count(distinct fi.ID)
from FM_FlowInstance fi
inner join Sys_Message task on task.FlowInstanceID=fi.ID
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
where task.IsDealed = 1 and task.Receiver=@uid";
			}
			else
			{
				sql =
					@"select count(fi.ID)
from FM_FlowInstance fi
inner join FM_Flow f on fi.FlowID = f.ID
inner join FD_Forms fm on f.FormID = fm.ID
where  fi.state in (1,5) and  f.FlowDefineID in (
select FlowID from FM_FlowPeople 
where IsOwner = 0 and UserID=@uid
union all
select fp.FlowID from FM_FlowPeople fp
inner join Sys_UserRole ur on fp.RoleID=ur.RoleID
where fp.IsOwner = 0 and ur.UserID=@uid)";
			}
			// The condition is appended after each query's where clause, so it takes the same form
			// as for the paged methods. A count query always returns one row, so First does not
			// run out of rows.
			return
				objContext.ExecuteStoreQuery<int>(string.Format("{0} {1}", sql, condition), new SqlParameter("@uid", userId)).First();
		}
	}
}
