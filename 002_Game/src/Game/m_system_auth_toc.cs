/*
 * Authentication reply, method 1 in module 1, carrying the account's role list as a short count
 * followed by that many p_role_login records, after the error fields.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 认证返回
	/// </summary>
	public class m_system_auth_toc : m_system_toc
	{
		public List<p_role_login> roles;		// 角色列表

		public m_system_auth_toc()
			: base()
		{
			roles = new List<p_role_login>();

		method = 1;

		}

		public override string getName()
		{
			return "m_system_auth_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			int len;
			// Entries are appended, so a reused instance needs Reset first, or roles from the
			// previous reply remain in the list.
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_role_login roles_one = new p_role_login();
				roles_one.read (_k_ss);
				roles.Add (roles_one);
			}

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteShort (roles.Count);
			for (int i1 = 0; i1 < roles.Count; i1++)
			{
				p_role_login roles_one = roles[i1];
				roles_one.write (_k_ss);
			}

		}

		public override void Reset()
		{
			base.Reset ();
			roles.Clear ();

		}

	} // class m_system_auth_toc

} // namespace Game
