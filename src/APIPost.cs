using System;

namespace DevKit.Core
{
	/// <summary>
	/// 邮局API类
	/// </summary>
	public class APIPost : InitFactory
	{
		private string 	m_sProduct;
		private int 	m_iQuantity;
		private string 	m_sDomain;
		private string 	m_sGroup;
		private int 	m_iPeriod;
		private string 	m_sCipher;
		private string 	m_sStatus;
		private string 	m_sCreationDate;
		private string 	m_sExpirationDate;
		private DTOPost	m_oPostContact = new DTOPost();

		public	DTOPost		oDTOPost = new DTOPost();

		/// <summary>
		/// 构造函数
		/// </summary>
		public APIPost()
		{
		}

		/// <summary>
		/// 取得 套餐名称
		/// </summary>
		/// <returns>成功返回 String ,可能值： "Pro_POST_64MB"、"Pro_POST_128MB"、"Pro_POST_256MB"等</returns>
		public string getProduct()
		{
			return m_sProduct;
		}
		/// <summary>
		/// 设置 套餐名称
		/// </summary>
		/// <param name="Product">产品类型： 
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M</para></param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	setProduct(string sProduct)
		{
			// Validation failure only records code 4902 through setMessage; the value is still
			// stored and true is returned, so callers must check the message rather than the
			// return value.
			if(!Function.checkLength(sProduct, 1, 20)){ setMessage("4902", "邮局名称字符串不符合要求，长度范围为1-20"); }
			m_sProduct = sProduct;
			return true;
		}
		/// <summary>
		/// 取得 产品购买个数
		/// </summary>
		/// <returns>成功返回 Int ,如： 3 </returns>
		public	int getQuantity()
		{
			return	m_iQuantity;
		}
		/// <summary>
		/// 设置 产品购买个数
		/// </summary>
		/// <param name="Quantity">产品购买个数</param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	setQuantity(int iQuantity)
		{
			// The int is turned into its decimal text before the check, so the range 1-11 applies
			// to that text; a failure records 4903 but the quantity is still stored and true
			// returned.
			if(!Function.checkNumber(iQuantity.ToString(), 1, 11))
			{ 
				setMessage("4903", "Quantity个数不符合要求，长度范围为1-11");
			}
			m_iQuantity = iQuantity;
			return true;
		}
		public	bool	setQuantity(string sQuantity)
		{
			// Unlike the int overload, this one returns false and leaves m_iQuantity unchanged
			// when the check fails, so text that is not a number never reaches int.Parse.
			if(!Function.checkNumber(sQuantity, 1, 11))
			{	
				setMessage("4903", "Quantity个数不符合要求，长度范围为1-11");		
				return false;		
			}
			else
			{
				m_iQuantity = int.Parse(sQuantity);
				return true;
			}
		}
		/// <summary>
		/// 取得 域名
		/// </summary>
		/// <returns>成功返回 string ,如： "example.com"</returns>
		public	string getDomain()
		{
			return	m_sDomain;	
		}
		/// <summary>
		/// 设置 域名
		/// </summary>
		/// <param name="Domain">域名， 如：example.com</param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	setDomain(string sDomain)
		{
			// A domain that fails checkDomain records 4904 but is still stored, and the method
			// returns true.
			if(!Function.checkDomain(sDomain)){ setMessage("4904", "域名不合法"); }
			m_sDomain = sDomain;
			return true;
		}
		/// <summary>
		/// 取得 机房标示
		/// </summary>
		/// <returns>成功返回 String ,如："GOB" </returns>
		public	string	getGroup()
		{
			return m_sGroup;
		}
		/// <summary>
		/// 设置 机房标示
		/// </summary>
		/// <param name="Group">机房英文简写，如：杭州 为HZ，上海为SH</param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	setGroup(string sGroup)
		{
			// Code 4905 is recorded on failure, yet the group is stored anyway, as in the other
			// setters.
			if(!Function.checkLength(sGroup, 1, 10)){ setMessage("4905", "机房字符串不符合要求，长度范围为1-10"); }
			m_sGroup = sGroup;
			return true;
		}
		/// <summary>
		/// 取得 注册年限
		/// </summary>
		/// <returns>成功返回 Int ,如：注册年限， 如：2</returns>
		public	int	getPeriod()
		{
			return m_iPeriod;
		}
		/// <summary>
		/// 设置 注册年限
		/// </summary>
		/// <param name="Period">注册年限， 如：2</param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	setPeriod(int iPeriod)
		{
			// The int overload records 4906 but still stores the period; only the string overload
			// below refuses the value.
			if(!Function.checkNumber(iPeriod.ToString(), 1, 11)){ setMessage("4906", "注册年限不符合要求，长度范围为1-11"); }
			m_iPeriod = iPeriod;
			return true;
		}
		public	bool	setPeriod(string sPeriod)
		{
			// Here checkNumber runs on the raw text before int.Parse, so bad input returns false
			// and leaves m_iPeriod unchanged.
			if(!Function.checkNumber(sPeriod, 1, 11))
			{			
				setMessage("4906", "注册年限不符合要求，长度范围为1-11");		
				return false;
			}
			else
			{
				m_iPeriod = int.Parse(sPeriod);
				return true;
			}
		}

		/// <summary>
		/// No validation is done; the text is kept exactly as given, and the post* calls overwrite
		/// it with the server's value.
		/// </summary>
		public	bool	setCreationDate(string sCreationDate)
		{	
			m_sCreationDate = sCreationDate;
			return	true;
		}
		public	string	getCreationDate()
		{
			return	m_sCreationDate;
		}
		public	bool	setExpirationDate(string sExpirationDate)
		{
			m_sExpirationDate = sExpirationDate;
			return	true;
		}
		public	string	getExpirationDate()
		{
			return	m_sExpirationDate;
		}

		/// <summary>
		/// 取得 邮局状态
		/// </summary>
		/// <returns>成功返回 String ,状态可以是以下几种中的一个： 
		/// <para>ok</para>
		/// <para>ok,autorenewal</para>
		/// <para>pendingTransfer</para>
		/// <para>pendingRenewal</para>
		/// <para>pendingDelete</para>
		/// <para>pendingRestore</para>
		/// <para>pendingPurge</para>
		/// <para>Purged</para>
		/// <para>kakebarai</para>
		/// <para>jumished</para>
		/// <para>error</para>
		/// <para>Purged 域名不存在或已删除，一个月后回收</para></returns>
		public	string	getStatus()
		{
			return	m_sStatus;
		}
		/// <summary>
		/// 设置 邮局状态
		/// </summary>
		public	bool	setStatus(string sStatus)
		{
			m_sStatus = sStatus;
			return	true;
		}
		/// <summary>
		/// 取得 Cipher
		/// </summary>
		/// <returns>成功返回String (Cipher),如： 一个由28位数字和大小写字母组成的字符串，sdfsdfsdg982ghjk9dfidn09 </returns>
		public	string	getCipher()
		{
			return	m_sCipher;					
		}
		/// <summary>
		/// 设置 Cipher
		/// </summary>
		/// <returns>成功返回true, 失败返回 false</returns>
		/// <param name="Cipher">记录下来，以方便后续的添加操作</param>
		public	bool	setCipher(string sCipher)
		{
			m_sCipher = sCipher;
			return	true;					
		}

		/// <summary>
		/// 取得 联系人信息
		/// </summary>
		/// <returns>成功返回 DTOPost(包含下列信息)，失败返回null
		/// <para>organization  机构名</para>
		/// <para>street        街道地址</para>
		/// <para>city          城市</para>
		/// <para>province      省份</para>
		/// <para>country       国家</para>
		/// <para>postcode      邮政编码</para>
		/// <para>name          联系人</para>
		/// <para>phone         电话号码</para>
		/// <para>fax           传真号码</para>
		/// <para>email         email地址</para>
		/// </returns>
		public	DTOPost getContactInfo()
		{
			return m_oPostContact;
		}
		/// <summary>
		/// 设置 联系人信息
		/// </summary>
		/// <param name="DTOPost">DTOPost 参数有下列信息： 
		/// <para>organization  机构名</para>
		/// <para>street        街道地址</para>
		/// <para>city          城市</para>
		/// <para>province      省份</para>
		/// <para>country       国家</para>
		/// <para>postcode      邮政编码</para>
		/// <para>name          联系人</para>
		/// <para>phone         电话号码</para>
		/// <para>fax           传真号码</para>
		/// <para>email         email地址</para></param>
		/// <returns>成功返回 true, 失败返回 false</returns>
		public	bool	setContactInfo(DTOPost oPostContact)
		{
			m_oPostContact = oPostContact;
			return true;
		}
		public	bool	setContactAsp()
		{
			// When the bound oDTOPost carries its own error, that code and message are copied onto
			// this object, but the contact is still taken over and true returned.
			if(oDTOPost.checkMessage()){ setMessage(oDTOPost.getCode(), oDTOPost.getMessage()); }
			// The public oDTOPost instance itself becomes the stored contact, so later changes to
			// oDTOPost are also seen by getContactInfo and by the requests built from it.
			m_oPostContact = oDTOPost;
			return true;
		}
		/// <summary>
		/// 取得 联系人信息，供模版直接显示调用
		/// </summary>
		/// <returns>成功返回 DTOPost(包含下列信息)，失败返回null
		/// <para>organization  机构名</para>
		/// <para>street        街道地址</para>
		/// <para>city          城市</para>
		/// <para>province      省份</para>
		/// <para>country       国家</para>
		/// <para>postcode      邮政编码</para>
		/// <para>name          联系人</para>
		/// <para>phone         电话号码</para>
		/// <para>fax           传真号码</para>
		/// <para>email         email地址</para>
		/// </returns>
		public	DTOPost getContactAsp()
		{
			return m_oPostContact;
		}

		/// <summary>
		/// 通过 DevKit.Core.APIPost 的 setDomain(\"example.com\") 绑定查询域名的注册情况，
		/// <br/>如果  DevKit.Core.APIPost 的 getMessage() 返回的值不为空，就为不可绑定的</br>
		/// </summary>
		/// <returns>成功返回 true ,失败返回false，</returns>
		public	bool	postCheck()
		{
			// An empty domain only records 4907; the request is still built and sent. A null
			// domain does not match "" and is not caught here.
			if(m_sDomain == ""){ setMessage("4907", "没有获取到要绑定的域名"); }
			// setXML must run before any element is added, because the elements are appended under
			// the /boot/request node of the document it prepares.
			setXML("POST_CHECK", m_sDomain);
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);
			if(!sendServer()){ return false; }
			else
			{
				// On a successful send, the domain is replaced with the server's echo before the
				// status is checked, so getDomain reflects the server's spelling even when binding
				// is refused.
				setDomain(getContent("/boot/result/domainname"));
				// Only the exact text "available", after trimming, counts as bindable; any other
				// status sets 4901 and returns false.
				if(getContent("/boot/result/status").Trim() == "available")
				{
					return true;
				}
				else
				{
					setMessage("4901", "域名不可以绑定");
					return false;
				}
			}
		}

		/// <summary>
		/// 开通邮局
		/// </summary>
		/// <param name="sProduct">产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iQuantity">产品购买个数</param> 
		/// <param name="sDomain">域名， 如：example.com</param> 
		/// <param name="sGroup">机房英文简写，如：杭州 为HZ，上海为SH</param> 
		/// <param name="iPeriod">注册年限， 如：2</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postNew()
		{
			// An int's ToString is never empty, so the quantity and period tests here never fire;
			// only an empty product or domain reaches 4908, and even then the request is still
			// sent.
			if(m_sProduct == "" || m_iQuantity.ToString() == "" || m_sDomain == "" || m_iPeriod.ToString() == ""){ setMessage("4908", "没有获取到开通邮局必要的参数"); }

			// The second argument joins the field values with no separator, for example
			// "Pro_POST_64MB" + "3" + "example.com" + "2" gives "Pro_POST_64MB3example.com2".
			setXML("POST_NEW", m_sProduct + m_iQuantity.ToString() + m_sDomain + m_iPeriod.ToString());
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				oElement.InnerText = m_sProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				oElement.InnerText = m_iQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			//添加 group 节点
			oElement = m_oXML.CreateElement("group");
				oElement.InnerText = m_sGroup;
				oRequest.AppendChild(oElement);

			//添加 period 节点
			oElement = m_oXML.CreateElement("period");
				oElement.InnerText = m_iPeriod.ToString();
				oRequest.AppendChild(oElement);

			// This local hides the public oDTOPost field; the contact sent is whatever
			// getContactInfo returns, set by setContactInfo or setContactAsp.
			DTOPost oDTOPost = getContactInfo();

			//添加 contact　节点
			System.Xml.XmlElement	oElementContact;
			// Contact children are appended in a fixed order; the street element is filled from
			// getAddress.
			oElementContact = m_oXML.CreateElement("contact");
				//添加 organization 节点
				System.Xml.XmlElement	oElementContactSub;
				oElementContactSub = m_oXML.CreateElement("organization");
					oElementContactSub.InnerText = oDTOPost.getOrganization();
					oElementContact.AppendChild(oElementContactSub);

				//添加 street 节点
				oElementContactSub = m_oXML.CreateElement("street");
					oElementContactSub.InnerText = oDTOPost.getAddress();
					oElementContact.AppendChild(oElementContactSub);

				//添加 city 节点
				oElementContactSub = m_oXML.CreateElement("city");
					oElementContactSub.InnerText = oDTOPost.getCity();
					oElementContact.AppendChild(oElementContactSub);

				//添加 province 节点
				oElementContactSub = m_oXML.CreateElement("province");
					oElementContactSub.InnerText = oDTOPost.getProvince();
					oElementContact.AppendChild(oElementContactSub);

				//添加 country 节点
				oElementContactSub = m_oXML.CreateElement("country");
					oElementContactSub.InnerText = oDTOPost.getCountry();
					oElementContact.AppendChild(oElementContactSub);

				//添加 postcode 节点
				oElementContactSub = m_oXML.CreateElement("postcode");
					oElementContactSub.InnerText = oDTOPost.getPostcode();
					oElementContact.AppendChild(oElementContactSub);

				//添加 name 节点
				oElementContactSub = m_oXML.CreateElement("name");
					oElementContactSub.InnerText = oDTOPost.getName();
					oElementContact.AppendChild(oElementContactSub);

				//添加 phone 节点
				oElementContactSub = m_oXML.CreateElement("phone");
					oElementContactSub.InnerText = oDTOPost.getPhone();
					oElementContact.AppendChild(oElementContactSub);

				//添加 fax 节点
				oElementContactSub = m_oXML.CreateElement("fax");
					oElementContactSub.InnerText = oDTOPost.getFax();
					oElementContact.AppendChild(oElementContactSub);

				//添加 email 节点
				oElementContactSub = m_oXML.CreateElement("email");
					oElementContactSub.InnerText = oDTOPost.getEmail();
					oElementContact.AppendChild(oElementContactSub);

				//把 contact 节点添加到 request 节点中
				oRequest.AppendChild(oElementContact);

			// The server's values replace the local fields only after a successful send; on
			// failure every field keeps its pre-call value.
			if(!sendServer()){ return false; }
			else
			{
				m_sProduct		= getContent("/boot/result/product");
				// int.Parse throws when the result has no numeric quantity, so a malformed success
				// reply raises an exception instead of returning false.
				m_iQuantity		= int.Parse(getContent("/boot/result/quantity"));
				m_sGroup		= getContent("/boot/result/group");
				m_sCipher		= getContent("/boot/result/cipher");
				m_sDomain			= getContent("/boot/result/domainname");
				m_sCreationDate		= getContent("/boot/result/creationdate");
				// This path has no leading slash, unlike the sibling paths, so it is resolved
				// relative to the context getContent evaluates against.
				m_sExpirationDate	= getContent("boot/result/expirationdate");
				return	true;
			}

		}
		/// <summary>
		/// 变更邮局
		/// </summary>
		/// <param name="sNewProduct">新的产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iNewQuantity">新的产品购买个数</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postUpdate(string sNewProduct, int iNewQuantity)
		{
			// As in postNew, the int ToString tests can never be true; a missing value records
			// 4909 but the request still goes out.
			if(m_sProduct == "" || sNewProduct == "" || iNewQuantity.ToString() == "" || m_iQuantity.ToString() == "" || m_sDomain == "" || m_iPeriod.ToString() == ""){ setMessage("4909", "没有获取到邮局变更必要的参数"); }

			setXML("POST_UPDATE", sNewProduct + iNewQuantity.ToString() + m_sDomain + m_iPeriod.ToString());
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				// The current product and quantity travel as attributes of the product element,
				// and the new product is its text, so the server receives both the old and the new
				// package in one node.
				oElement.SetAttribute("exist", m_sProduct);
				oElement.SetAttribute("quantity", m_iQuantity.ToString());
				oElement.InnerText = sNewProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				// The new quantity is sent in this element; m_iQuantity is only replaced after the
				// server replies.
				oElement.InnerText = iNewQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			//添加 group 节点
			oElement = m_oXML.CreateElement("group");
				oElement.InnerText = m_sGroup;
				oRequest.AppendChild(oElement);

			//添加 period 节点
			oElement = m_oXML.CreateElement("period");
				oElement.InnerText = m_iPeriod.ToString();
				oRequest.AppendChild(oElement);

			if(!sendServer()){ return false; }
			else
			{
				// After a successful update the local state takes the server's values, so the old
				// product and quantity are no longer held here.
				m_sProduct		= getContent("/boot/result/product");
				m_sGroup		= getContent("/boot/result/group");
				m_sCipher		= getContent("/boot/result/cipher");
				m_iQuantity		= int.Parse(getContent("/boot/result/quantity"));
				m_sDomain			= getContent("/boot/result/domainname");
				m_sCreationDate		= getContent("/boot/result/creationdate");
				m_sExpirationDate	= getContent("boot/result/expirationdate");
				return	true;
			}
		}
		/// <summary>
		/// 续费
		/// </summary>
		/// <param name="sProduct">产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iQuantity">产品购买个数</param> 
		/// <param name="sDomain">域名， 如：example.com</param> 
		/// <param name="iPeriod">注册年限， 如：2</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postRenew()
		{
			// Renewal sends no group element and no contact; a missing parameter records 4910 but
			// does not stop the request.
			if(m_sProduct == "" || m_iQuantity.ToString() == "" || m_sDomain == "" || m_iPeriod.ToString() == ""){ setMessage("4910", "没有获取到邮局续费必要的参数"); }

			setXML("POST_RENEW", m_sProduct + m_iQuantity.ToString() + m_sDomain + m_iPeriod.ToString());
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				oElement.InnerText = m_sProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				oElement.InnerText = m_iQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			//添加 period 节点
			oElement = m_oXML.CreateElement("period");
				oElement.InnerText = m_iPeriod.ToString();
				oRequest.AppendChild(oElement);

			if(!sendServer()){ return false; }
			else
			{
				// Only product, quantity, domain and expiration are refreshed; group, cipher and
				// creation date keep their earlier values.
				m_sProduct		= getContent("/boot/result/product");
				m_iQuantity		= int.Parse(getContent("/boot/result/quantity"));
				m_sDomain		= getContent("/boot/result/domainname");
				m_sExpirationDate	= getContent("boot/result/expirationdate");
				return	true;
			}
		}
		/// <summary>
		/// 获取邮局状态
		/// </summary>
		/// <param name="sProduct">产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iQuantity">产品购买个数</param> 
		/// <param name="sDomain">域名， 如：example.com</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postGetStatus()
		{
			// The status query needs product, quantity and domain; a gap records 4911 but the
			// request is still sent.
			if(m_sProduct == "" || m_iQuantity.ToString() == "" || m_sDomain == ""){ setMessage("4911", "没有获取到获取邮局状态必要的参数"); }

			setXML("POST_GET_STATUS", m_sProduct + m_iQuantity.ToString() + m_sDomain);
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				oElement.InnerText = m_sProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				oElement.InnerText = m_iQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			if(!sendServer()){ return false; }
			else
			{
				m_sProduct		= getContent("/boot/result/product");
				m_iQuantity		= int.Parse(getContent("/boot/result/quantity"));
				m_sGroup		= getContent("/boot/result/group");
				m_sCipher		= getContent("/boot/result/cipher");
				// This is the only call that fills m_sStatus; getStatus returns null until it has
				// succeeded.
				m_sStatus		= getContent("/boot/result/status");
				m_sDomain			= getContent("/boot/result/domainname");
				m_sCreationDate		= getContent("/boot/result/creationdate");
				// Here the expiration path is absolute, unlike in postNew, postUpdate and
				// postRenew.
				m_sExpirationDate	= getContent("/boot/result/expirationdate");
				return	true;
			}
		}
		/// <summary>
		/// 获取邮局联系人信息
		/// </summary>
		/// <param name="sProduct">产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iQuantity">产品购买个数</param> 
		/// <param name="sDomain">域名， 如：example.com</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postGetContact()
		{
			if(m_sProduct == "" || m_iQuantity.ToString() == "" || m_sDomain == ""){ setMessage("4912", "没有获取到获取邮局联系人信息必要的参数"); }

			setXML("POST_GET_CONTACT", m_sProduct + m_iQuantity.ToString() + m_sDomain);
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				oElement.InnerText = m_sProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				oElement.InnerText = m_iQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			if(!sendServer()){ return false; }
			else
			{
				// A new contact object is built from the reply and replaces the stored contact, so
				// a reference from earlier getContactInfo calls keeps the old data.
				DTOPost	oDTOPost = new DTOPost();
				oDTOPost.setOrganization(getContent("/boot/result/contact/organization"));
				oDTOPost.setAddress(getContent("/boot/result/contact/street"));
				oDTOPost.setCity(getContent("/boot/result/contact/city"));
				oDTOPost.setProvince(getContent("/boot/result/contact/province"));
				oDTOPost.setCountry(getContent("/boot/result/contact/country"));
				oDTOPost.setPostcode(getContent("/boot/result/contact/postcode"));
				oDTOPost.setName(getContent("/boot/result/contact/name"));
				oDTOPost.setPhone(getContent("/boot/result/contact/phone"));
				oDTOPost.setFax(getContent("/boot/result/contact/fax"));
				oDTOPost.setEmail(getContent("/boot/result/contact/email"));

				setContactInfo(oDTOPost);
				
				return	true;
			}
		}
		/// <summary>
		/// 修改邮局联系人信息
		/// </summary>
		/// <param name="sProduct">产品类型： </param>
		/// <para>"Pro_POST_64MB"	套餐64M</para>
		/// <para>"Pro_POST_128MB"	套餐128M</para>
		/// <para>"Pro_POST_256MB"	套餐256M </para>
		/// <param name="iQuantity">产品购买个数</param> 
		/// <param name="sDomain">域名， 如：example.com</param> 
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	postSetContact()
		{
			// A missing parameter records 4913 without stopping the request; the contact sent
			// comes from getContactInfo.
			if(m_sProduct == "" || m_iQuantity.ToString() == "" || m_sDomain == ""){ setMessage("4913", "没有获取到修改联系人信息必要的参数"); }

			setXML("POST_SET_CONTACT", m_sProduct + m_iQuantity.ToString() + m_sDomain);
			System.Xml.XmlNode	oRequest = m_oXML.SelectSingleNode("/boot/request");
			System.Xml.XmlElement	oElement;

			//添加 product 节点
			oElement = m_oXML.CreateElement("product");
				oElement.InnerText = m_sProduct;
				oRequest.AppendChild(oElement);

			//添加 quantity 节点
			oElement = m_oXML.CreateElement("quantity");
				oElement.InnerText = m_iQuantity.ToString();
				oRequest.AppendChild(oElement);

			//添加 domainname 节点
			oElement = m_oXML.CreateElement("domainname");
				oElement.InnerText = m_sDomain;
				oRequest.AppendChild(oElement);

			DTOPost oDTOPost = getContactInfo();

			//添加 contact　节点
			System.Xml.XmlElement	oElementContact;
			oElementContact = m_oXML.CreateElement("contact");
				//添加 organization 节点
				System.Xml.XmlElement	oElementContactSub;
				oElementContactSub = m_oXML.CreateElement("organization");
					oElementContactSub.InnerText = oDTOPost.getOrganization();
					oElementContact.AppendChild(oElementContactSub);

				//添加 street 节点
				oElementContactSub = m_oXML.CreateElement("street");
					oElementContactSub.InnerText = oDTOPost.getAddress();
					oElementContact.AppendChild(oElementContactSub);

				//添加 city 节点
				oElementContactSub = m_oXML.CreateElement("city");
					oElementContactSub.InnerText = oDTOPost.getCity();
					oElementContact.AppendChild(oElementContactSub);

				//添加 province 节点
				oElementContactSub = m_oXML.CreateElement("province");
					oElementContactSub.InnerText = oDTOPost.getProvince();
					oElementContact.AppendChild(oElementContactSub);

				//添加 country 节点
				oElementContactSub = m_oXML.CreateElement("country");
					oElementContactSub.InnerText = oDTOPost.getCountry();
					oElementContact.AppendChild(oElementContactSub);

				//添加 postcode 节点
				oElementContactSub = m_oXML.CreateElement("postcode");
					oElementContactSub.InnerText = oDTOPost.getPostcode();
					oElementContact.AppendChild(oElementContactSub);

				//添加 name 节点
				oElementContactSub = m_oXML.CreateElement("name");
					oElementContactSub.InnerText = oDTOPost.getName();
					oElementContact.AppendChild(oElementContactSub);

				//添加 phone 节点
				oElementContactSub = m_oXML.CreateElement("phone");
					oElementContactSub.InnerText = oDTOPost.getPhone();
					oElementContact.AppendChild(oElementContactSub);

				//添加 fax 节点
				oElementContactSub = m_oXML.CreateElement("fax");
					oElementContactSub.InnerText = oDTOPost.getFax();
					oElementContact.AppendChild(oElementContactSub);

				//添加 email 节点
				oElementContactSub = m_oXML.CreateElement("email");
					oElementContactSub.InnerText = oDTOPost.getEmail();
					oElementContact.AppendChild(oElementContactSub);

				//把 contact 节点添加到 request 节点中
				oRequest.AppendChild(oElementContact);

			// The reply carries no data that is read back; the local contact is left as sent.
			if(!sendServer()){ return false; }
			else
			{
				return	true;
			}
		}

	}
}
