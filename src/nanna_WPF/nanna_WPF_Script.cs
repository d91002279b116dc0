namespace nanna_WPF
{
	public class Decryption : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector
	{
		internal System.Windows.Controls.WebBrowser Dnc_input;

		internal System.Windows.Controls.TextBlock InnerTextBlock01;

		internal System.Windows.Controls.TextBlock InnerTextBlock1;

		internal System.Windows.Controls.PasswordBox Dnc_password;

		private bool _contentLoaded;

		//入力欄(textarea)だけのページ。起動時と、クリップボードに文章が無い時に読み込む
		private const string NavigateToString = "<body><textarea name=\"textarea\" style=\"width:100%;height:100%\" ></textarea></body>";

		public Decryption()
		{
			InitializeComponent();

			Dnc_input.NavigateToString(NavigateToString);
		}

		private void Titel_Back(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Titel);
		}

		private void WebBrowser_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
		{
			string script = "document.body.style.overflow ='hidden'";
			((System.Windows.Controls.WebBrowser)sender).InvokeScript("execScript", script, "JavaScript");
		}

		private void To_Decryption(object sender, System.Windows.RoutedEventArgs e)
		{
			mshtml.IHTMLElement txt_ihtm = (Dnc_input.Document as mshtml.IHTMLDocument2).body;

			string txt = txt_ihtm.innerText;

			if (txt == "" || txt == null)
			{
				message("No_DecText_Message");
				return;
			}

			if (Dnc_password.Password == "")
			{
				message("No_PassWord_Message");
				return;
			}

			if (Dnc_password.Password != "")
			{
				string Decrypto_value = nanna_WPF.Enc_Dec.OnceDecryptString(txt, Dnc_password.Password, nanna_WPF.Enc_Dec.DefaltVersionNo);
				string VersionNo = nanna_WPF.Enc_Dec.GetVersion(Decrypto_value);

				int roop = nanna_WPF.Enc_Dec.GetRoop(Decrypto_value);
				Decrypto_value = Decrypto_value.Substring(0, Decrypto_value.Length - 14);

				StaticClass.One_Dec = nanna_WPF.Enc_Dec.SecondDecryptString(Decrypto_value, Dnc_password.Password, VersionNo, roop);

				NavigationService.Navigate(StaticClass.End_Decryption);
			}
			else
			{
				nanna_WPF.userDaialog dlg = new nanna_WPF.userDaialog();
				dlg.Owner = System.Windows.Application.Current.MainWindow;
				try
				{
					dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
					string reText = (string)System.Windows.Application.Current.FindResource("No_PassWord_Message");
					dlg.messege_text.Content = reText;
				}
				catch
				{
					//何もしない
				}
				dlg.ShowDialog();
			}
		}

		public void message(string massage_DectionaryKey)
		{
			nanna_WPF.userDaialog dlg = new nanna_WPF.userDaialog();
			dlg.Owner = System.Windows.Application.Current.MainWindow;

			try
			{
				//ウインドウの中心座標(cetnter)に表示
				dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

				//----ウインドウのメッセージ----
				string reText = (string)System.Windows.Application.Current.FindResource(massage_DectionaryKey);
				dlg.messege_text.Content = reText;
			}
			catch
			{
				//何もしない
			}
			//ダイアログを表示する
			dlg.ShowDialog();
		}

		private void Paste_from_clipboard(object sender, System.Windows.RoutedEventArgs e)
		{
			//クリップボードからテキストが取得できるかどうか
			if (System.Windows.Clipboard.ContainsText())
			{
				foreach (mshtml.IHTMLElement textarea_element in ((mshtml.IHTMLDocument3)Dnc_input.Document).getElementsByName("textarea"))
				{
					textarea_element.innerText = System.Windows.Clipboard.GetText();
				}
			}
			else
			{
				Dnc_input.NavigateToString(NavigateToString);
			}
		}

		private void Open_File(object sender, System.Windows.RoutedEventArgs e)
		{
			// Create OpenFileDialog
			Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

			// Set filter for file extension and default file extension
			dlg.DefaultExt = ".txt";
			dlg.Filter = "Text documents (.txt)|*.txt";
			bool? result = dlg.ShowDialog();
			const bool YES = true;

			//ファイル選択でOkが押された場合
			if (result == YES)
			{
				string allr_txt = "";

				using (System.IO.StreamReader sr = new System.IO.StreamReader(
					dlg.FileName, System.Text.Encoding.GetEncoding("utf-8")))
				{
					string text = "";
					while ((text = sr.ReadLine()) != null)
					{
						allr_txt += text;
					}
				}

				foreach (mshtml.IHTMLElement textarea_element in ((mshtml.IHTMLDocument3)Dnc_input.Document).getElementsByName("textarea"))
				{
					textarea_element.innerText = allr_txt;
				}
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/nanna_WPF;component/decryption.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					Dnc_input = (System.Windows.Controls.WebBrowser)target;
					Dnc_input.LoadCompleted += new System.Windows.Navigation.LoadCompletedEventHandler(WebBrowser_LoadCompleted);
					break;
				case 2:
					((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(Titel_Back);
					break;
				case 3:
					((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(Paste_from_clipboard);
					break;
				case 4:
					InnerTextBlock01 = (System.Windows.Controls.TextBlock)target;
					break;
				case 5:
					((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(Open_File);
					break;
				case 6:
					((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(To_Decryption);
					break;
				case 7:
					InnerTextBlock1 = (System.Windows.Controls.TextBlock)target;
					break;
				case 8:
					((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(Titel_Back);
					break;
				case 9:
					Dnc_password = (System.Windows.Controls.PasswordBox)target;
					break;
				default:
					_contentLoaded = true;
					break;
			}
		}
	}

	public static class Enc_Dec
	{
		public static string DefaltVersionNo = "00001.01";
		public static string VersionNo = "00001.01";
		public static string rand_text = "123456789987654321abcdefghijklmnopqrstuvwxyz";
		public static int roop = 321;


		static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv, string salt_text, int roop)
		{
			//rfc2898と呼ばれるソルト生成に対応するようにしました
			byte[] salt = System.Text.Encoding.UTF8.GetBytes(salt_text);
			//パスワードをI指定した回数繰り返してキーを作成していきます。


			var pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(password, salt);

			//繰り返し回数を設定
			pbkdf2.IterationCount = roop; // 設定したい回数

			key = pbkdf2.GetBytes(keySize / 8);
			iv = pbkdf2.GetBytes(blockSize / 8);

		}


		public static string OnceEncryptString(string sourceString, string password, string VersionNo, string rand_text, int roop)
		{
			//バージョンがフォーマットと合わない場合である
			if (VersionNo != "00001.01")
			{
				return "ERROR";
			}

			System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
			byte[] key, iv;
			GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv, VersionNo, roop);
			rijndael.Key = key; //暗号化キーの設定
			rijndael.IV = iv;   //初期化ベクタの設定

			//暗号化する文字列をバイト型配列に変換
			byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(sourceString);
			//この配列をicryptotransformの暗号化設定を済杉rijndaelmanagedのメソッドを使用して変換します。
			//そして出力結果を64進数でstringで文字列にして出力する

			string outstr;
			using (var encryptor = rijndael.CreateEncryptor())
			{
				//対称暗号化をおこなう準備ができました。
				//次は実際に暗号化を実行していきます。
				outstr = System.Convert.ToBase64String(encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length));
			}

			return (outstr);
		}

		public static string SecondEncryptString(string sourceString, string password, string VersionNo, string rand_text ,int roop)
		{
			sourceString = sourceString + VersionNo + roop.ToString("D3") + Bite3(rand_text);


			System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
			byte[] key, iv;
			GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv, VersionNo, 321);
			rijndael.Key = key;      //暗号化キーの設定
			rijndael.IV = iv;   //初期化ベクタの設定

			//暗号化する文字列をバイト型配列に変換
			byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(sourceString);
			//この配列をicryptotransformの暗号化設定を済杉rijndaelmanagedのメソッドを使用して変換します。
			//そして出力結果を64進数でstringで文字列にして出力する
			string outstr;
			using (var encryptor = rijndael.CreateEncryptor())
			{
				//作ったバイトをバイトの配列にしてこれを暗号化後string型に変換
				outstr = System.Convert.ToBase64String(encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length));
			}

			return (outstr);
		}


		//復号化(１回めのみ）
		public static string OnceDecryptString(string encryptString, string password,string Defaltversion)
		{
			string outstr;
			try
			{

				System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
				byte[] key, iv;
				GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv, Defaltversion, 321);
				rijndael.Key = key;
				rijndael.IV = iv;
				byte[] strBytes = System.Convert.FromBase64String(encryptString);
				using (var decryptor = rijndael.CreateDecryptor())
				{
					byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
					outstr = System.Text.Encoding.UTF8.GetString(decBytes);
				}
			}
			catch
			{
				return "復号化に失敗しました。文章とパスワードが合っているか確認して下さい！";
			}
			//末尾のバージョンと繰り返し回数(14文字)が入っていない場合も失敗とする
			if (outstr.Length < 14)
			{
				return "復号化に失敗しました。文章とパスワードが合っているか確認して下さい！";
			}
			return (outstr);
		}

		//復号化(２回目以降）

		public static string SecondDecryptString(string encryptString, string password, string VersionNo, int roop)
		{

			//諸事情によりバージョンがあってない場合は
			if (VersionNo != "00001.01")
			{
				return "ERROR-01:復号化に失敗しました";
			}

			//諸事情により暗号化した数値を見つけられない場合は
			if (roop == -9999)
			{
				return "ERROR-02:復号化に失敗しました";
			}

			string outstr;
			try
			{

				System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
				byte[] key, iv;
				GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv, VersionNo, roop);
				rijndael.Key = key;
				rijndael.IV = iv;
				byte[] strBytes = System.Convert.FromBase64String(encryptString);
				using (var decryptor = rijndael.CreateDecryptor())
				{
					byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
					outstr = System.Text.Encoding.UTF8.GetString(decBytes);
				}
			}
			catch
			{
				return "ERROR-03:復号化に失敗しました。文章とパスワードが合っているか確認して下さい！";
			}
			return (outstr);
		}

		//ここから２回以降部分
		public static string Bite3(string txt)
		{
			int rand_num = (new System.Random()).Next(txt.Length - 3);
			return txt.Substring(rand_num, 3);
		}


		//Enc_Dec.GetVersion
		public static string GetVersion(string txt)
		{
			//２回目以降復号化で逆ずけしてバージョンを検出してバージョンによって
			// FUNCTIONを復号化変更する
			return txt.Substring(txt.Length - 14, 8);
		}


		//Enc_Dec.GetRoop
		public static int GetRoop(string txt)
		{
			//２回目以降復号化で逆ずけして数値を取り出して復号化するための
			// FUNCTIONを復号化変更する
			string Roop = txt.Substring(txt.Length - 6, 3);

			int roop_int = -9999;

			if (int.TryParse(Roop, out int intResult))
			{
				roop_int = intResult;
			}
			return roop_int;
		}
	}

	internal class StaticClass
	{
		public static Titel Titel;
		public static Encryption Encryption;
		public static End_Encrypted End_Encrypted;
		public static Decryption Decryption;
		public static End_Decryption End_Decryption;
		public static string Second_Enc;
		public static string One_Dec;
	}


	public class MainWindow : System.Windows.Navigation.NavigationWindow, System.Windows.Markup.IComponentConnector
	{
		private bool _contentLoaded;

		public MainWindow()
		{
			InitializeComponent();
			ShowsNavigationUI = false;

			StaticClass.Titel = new Titel();
			StaticClass.Encryption = new Encryption();
			StaticClass.End_Encrypted = new End_Encrypted();
			StaticClass.Decryption = new Decryption();
			StaticClass.End_Decryption = new End_Decryption();
			NavigationService.Navigate(StaticClass.Titel);
		}

		private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/nanna_WPF;component/mainwindow.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = true;
		}
	}

	public partial class Titel : System.Windows.Controls.Page
	{
		public Titel()
		{
			InitializeComponent();
		}

		private void To_Encryption(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Encryption);
		}

		private void To_Decryption(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Decryption);
		}
	}

	public partial class Encryption : System.Windows.Controls.Page
	{
		public Encryption()
		{
			InitializeComponent();
		}

		private void Titel_Back(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Titel);
		}

		private void To_Encryption(object sender, System.Windows.RoutedEventArgs e)
		{
			if (Enc_input.Text == "")
			{
				StaticClass.Decryption.message("No_EncText_Message");
				return;
			}

			if (Enc_password.Password == "")
			{
				StaticClass.Decryption.message("No_PassWord_Message");
				return;
			}

			//１回目の暗号化をさらに２回目の暗号化で包む（Decryption.To_Decryption の逆）
			string Encrypto_value = nanna_WPF.Enc_Dec.OnceEncryptString(Enc_input.Text, Enc_password.Password, nanna_WPF.Enc_Dec.VersionNo, nanna_WPF.Enc_Dec.rand_text, nanna_WPF.Enc_Dec.roop);
			StaticClass.Second_Enc = nanna_WPF.Enc_Dec.SecondEncryptString(Encrypto_value, Enc_password.Password, nanna_WPF.Enc_Dec.VersionNo, nanna_WPF.Enc_Dec.rand_text, nanna_WPF.Enc_Dec.roop);

			NavigationService.Navigate(StaticClass.End_Encrypted);
		}
	}

	public partial class End_Encrypted : System.Windows.Controls.Page
	{
		public End_Encrypted()
		{
			InitializeComponent();
		}

		//表示されるたびに暗号化した文章を読み直す
		private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			Enc_output.Text = StaticClass.Second_Enc;
		}

		private void Titel_Back(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Titel);
		}
	}

	public partial class End_Decryption : System.Windows.Controls.Page
	{
		public End_Decryption()
		{
			InitializeComponent();
		}

		//表示されるたびに復号化した文章を読み直す
		private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			Dec_output.Text = StaticClass.One_Dec;
		}

		private void Titel_Back(object sender, System.Windows.RoutedEventArgs e)
		{
			NavigationService.Navigate(StaticClass.Titel);
		}
	}

	public partial class userDaialog : System.Windows.Window
	{
		public userDaialog()
		{
			InitializeComponent();
		}
	}
}

namespace nanna_WPF.Properties
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	public class Resources
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nanna_WPF.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
	}
}
