/*
 * Persistent login account entity: login, password hash, built-in, disabled and change-password
 * flags, a token type fixed at construction, and user preferences and a linked human, each kept in
 * a mapped set and read or assigned as a single item. The hashing constructor validates a
 * login/password token, then stores a hex hash of the password. Before saving, the persistence
 * hook passes the preferences set and the human set to the session ahead of the base entity logic.
 * Visitors dispatch on StoredToken via AcceptVisitor.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
	#region Using Directives.

	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using System.Text;
	using NHibernate;
	using CourierCommonData;
	using Domains;
	using CourierCommonData.NHibernate.Event;
	using HumanDomain;
	using CourierCommon.CourierConfigurationMgmt;
	using NHibernateValidator;

	#endregion

	/// <summary>
	/// Токен сохраненный в БД
	/// </summary>
	[Serializable]
	public class StoredToken : Entity
	{
		#region Mapped Member.

		/// <summary>
		/// Уникальное имя в системе "Courier"
		/// </summary>
		[NHibernateMappedMember]
		[CustomNotNullNotEmpty]
		[CustomLength(100)]
		private string login;

		/// <summary>
		/// Пароль токена
		/// </summary>
		[NHibernateMappedMember]
		private string passwordHash;

		/// <summary>
		/// Пароль токена
		/// </summary>
		[NHibernateMappedMember]
		private string passwordHash2;

		/// <summary>
		/// Встроенный?
		/// </summary>
		[NHibernateMappedMember]
		private bool isBuiltIn;

		/// <summary>
		/// Тип токена
		/// </summary>
		[NHibernateMappedMember]
		private readonly int tokenType;

		/// <summary>
		/// Заблокирован?
		/// </summary>
		[NHibernateMappedMember]
		private bool isDisabled;

		/// <summary>
		/// Нужно сменить пароль
		/// </summary>
		[NHibernateMappedMember]
		private bool needChangePassword;

		[NHibernateMappedMember]
		private readonly ISet<UserPreferences> preferencesSet = new HashSet<UserPreferences>();

		[NHibernateMappedMember]
		private readonly ISet<Human> humansSet = new HashSet<Human>();
		#endregion

		#region Public Properties.

		/// <summary>
		/// Уникальное имя в системе "Courier"
		/// </summary>
		public virtual string Login
		{
			// An unset or null login reads as an empty string, so this getter never returns null.
			get { return login ?? string.Empty; }
			set { login = value; }
		}

		/// <summary>
		/// Пароль токена
		/// </summary>
		public virtual string PasswordHash
		{
			get { return passwordHash ?? string.Empty; }
			// Every set writes the same value to both mapped hash fields, while the getter reads
			// only passwordHash.
			set { passwordHash = value; passwordHash2 = value; }
		}

		/// <summary>
		/// Встроенный?
		/// </summary>
		public virtual bool IsBuiltIn
		{
			get { return isBuiltIn; }
			set { isBuiltIn = value; }
		}

		/// <summary>
		/// Тип токена
		/// </summary>
		public virtual TokenTypes TokenType
		{
			// The stored integer is cast back without a range check. An integer not defined in
			// TokenTypes comes back as an undefined enum value instead of failing.
			get { return (TokenTypes)tokenType; }
		}

		/// <summary>
		/// Заблокирован?
		/// </summary>
		public virtual bool IsDisabled
		{
			get { return isDisabled; }
			set { isDisabled = value; }
		}

		/// <summary>
		/// Необходимо сменить пароль?
		/// </summary>
		public virtual bool NeedChangePassword
		{
			get { return needChangePassword; }
			set { needChangePassword = value; }
		}

		public virtual UserPreferences Preferences
		{
			get
			{
				return preferencesSet.GetSingle(false);
			}
			set
			{
				preferencesSet.SetSingle(value);
			}
		}

		public virtual Human Human
		{
			get
			{
				return humansSet.GetSingle(false);
			}
			set
			{
				// Unlike the Preferences setter, which hands null straight to SetSingle, assigning
				// null here clears the set so no human is linked.
				if (value == null)
				{
					humansSet.Clear();
					return;
				}
				humansSet.SetSingle(value);
			}
		}

		#endregion

		#region Ctors.

		/// <summary>
		/// tokenType is readonly and has no property setter, so the value passed here is the
		/// token's type from then on.
		/// </summary>
		protected internal StoredToken(TokenTypes tokenType)
		{
			this.tokenType = (int)tokenType;
		}

		/// <summary>
		/// Produces a Default-type token with no login and no hash; the login reads as an empty
		/// string until it is set.
		/// </summary>
		public StoredToken() : this(TokenTypes.Default)
		{
		}

		/// <summary>
		/// Arguments are checked in this order: algorithm, token, login, password. An empty
		/// password raises TokenPasswordException rather than an argument exception.
		/// </summary>
		internal StoredToken(HashAlgorithm hashAlgorithm, IToken token, TokenTypes tokenType, bool isBuiltIn, bool isDisabled)
			: this(tokenType)
		{
			if (hashAlgorithm == null)
				throw new ArgumentNullException("hashAlgorithm");
			if (token == null)
				throw new ArgumentNullException("token");
			if (string.IsNullOrEmpty(token.Login))
				throw new ArgumentException("token.Login is null", "token");
			if (string.IsNullOrEmpty(token.Password))
				throw new TokenPasswordException("token.Password is null");

			login = token.Login;
			this.isBuiltIn = isBuiltIn;
			this.isDisabled = isDisabled;
			// Hashing runs last, after the flags are set, through SetPasswordHash, which repeats
			// the algorithm and password checks.
			SetPasswordHash(hashAlgorithm, token.Password);
		}

		#endregion

		#region Private Methods.

		/// <summary>
		/// Установка хеша пароля
		/// </summary>
		/// <param name="hashAlgorithm"></param>
		/// <param name="password"></param>
		private void SetPasswordHash(HashAlgorithm hashAlgorithm, string password)
		{
			if (hashAlgorithm == null)
				throw new ArgumentNullException("hashAlgorithm");
			if (string.IsNullOrEmpty(password))
				throw new TokenPasswordException("password");
			// Hashes the password's UTF-16LE bytes (Encoding.Unicode) and stores them as uppercase
			// hex pairs joined by hyphens; for example, bytes 0x0A and 0xFF become "0A-FF". Any
			// code that checks a password against this value must reproduce the same encoding and
			// format exactly.
			PasswordHash = BitConverter.ToString(hashAlgorithm.ComputeHash(Encoding.Unicode.GetBytes(password)));
		}

		#endregion

		#region Visitor Pattern Members.

		/// <summary>
		/// Принятие в гости посетителя
		/// </summary>
		/// <param name="visitor">посетитель</param>
		public override void AcceptVisitor(IVisitor visitor)
		{
			if (visitor == null)
				throw new ArgumentNullException("visitor");
			visitor.Visit(this);
		}

		#endregion

		#region DomainObject Members.

		protected override void PreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
		{
			// Passes the preferences set, then the human set, to the session before the base
			// dependency handling runs.
			session.SaveOrUpdateCollection(preferencesSet);
			session.SaveOrUpdateCollection(humansSet);
			base.PreSaveOrUpdateDependences(session, listenerType);
		}

		#endregion
	}
}
