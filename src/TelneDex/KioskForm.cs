using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace TelneDex
{
	/// <summary>
	/// Top-level kiosk window. It owns the serial devices and the server connection, swaps between
	/// eleven full-screen views, and keeps the inserted money in two persisted amounts: the balance
	/// and the amount being charged to a card.
	/// </summary>
	public class KioskForm : Form
	{
		// 가로형과 세로형의 디자인 해상도를 각각 다르게 설정하여 비율이 왜곡되는 것을 방지합니다.
		private const float LandscapeDesignWidth = 1920f;
		private const float LandscapeDesignHeight = 1080f;
		/// <summary>
		/// The portrait design size is the landscape one with width and height swapped.
		/// </summary>
		private const float PortraitDesignWidth = 1080f;
		private const float PortraitDesignHeight = 1920f;

		#region 속성 (Properties)
		/// <summary>
		/// 현재까지 투입된 금액 (설정 저장 기능 포함)
		/// </summary>
		public int AccumulatedAmount
		{
			// The setter persists on every assignment, so each += is written to storage at once.
			get { return _accumulatedAmount; }
			set
			{
				_accumulatedAmount = value;
				UniLib.Singleton<Settings>.Instance.SaveAccumulatedAmount(_accumulatedAmount);
			}
		}

		/// <summary>
		/// 웹소켓 매니저 접근
		/// </summary>
		public WebSocketManager WebSocketManager
		{
			get { return webSocketManager; }
		}

		/// <summary>
		/// 현재 카드 등록 모드인지 확인
		/// </summary>
		public bool IsCardRegViewActive
		{
			// Compares the view by reference, so it is true only for the view shown through
			// SwitchView.
			get { return _currentView == _ucCardReg; }
		}

		public bool IsCardResetViewActive
		{
			get { return _currentView == _ucCardReset; }
		}

		/// <summary>
		/// 충전 대기 금액 (설정 저장 기능 포함)
		/// </summary>
		public int AmountToCharge
		{
			// Persisted on every assignment, like AccumulatedAmount.
			get { return _amountToCharge; }
			set
			{
				_amountToCharge = value;
				UniLib.Singleton<Settings>.Instance.SaveAmountToCharge(_amountToCharge);
			}
		}
		#endregion

		Settings _settings = UniLib.Singleton<Settings>.Instance;

		private int _accumulatedAmount;
		private bool _isProcessing;
		private WebSocketManager webSocketManager;
		private string serverURL = "ws://kiosk-server.example:7699";
		private TokSerialBill serialBill;
		private TokSerialRF serialRF;

		// 크기 조절 배율을 저장할 변수
		private float _currentRatioX = 1.0f;
		private float _currentRatioY = 1.0f;

		// UI 화면 컨트롤이 필요할 경우 Invoke 해서 사용하기 위한 델리게이트
		private readonly MethodInvoker _errorUpdateHandler;

		// 메시지 처리 큐
		private readonly ConcurrentQueue<string> _queueMessages;
		private readonly ConcurrentQueue<string> _queueErrors;


		CancellationTokenSource _cts = new CancellationTokenSource();

		/// <summary>
		/// Initializes a new instance of the KioskForm class.
		/// </summary>
		public KioskForm()
		{
			InitializeComponent();

			CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			Console.WriteLine($"[시스템] 키오스크 현재 버전: {CurrentVersion}");

			KeyPreview = true;
			_queueMessages = new ConcurrentQueue<string>();
			_queueErrors = new ConcurrentQueue<string>();
			_errorUpdateHandler = delegate
			{
				// 큐 처리
				while (_queueErrors.TryDequeue(out string msg))
				{
					_ucCardCharge.UpdateNetworkStatus("[ERR] " + msg, true);
				}
			};

			this.DoubleBuffered = true;

			_ucCardCharge = new UCCardCharge(this);
			_ucPassword = new UCPassword(this);
			_ucAdmin = new UCAdmin(this);
			_ucDailySettlement = new UCDailySettlement(this);
			_ucMachineManager = new UCMachineManager(this);
			_ucCardReg = new UCCardReg(this);
			_ucCardList = new UCCardList(this);
			_ucCardReset = new UCCardReset(this);
			_ucChangePassword = new UCChangePassword(this);
			_ucKioskInfo = new UCKioskInfo(this);
			_ucHardwareSetting = new UCHardwareSetting(this);

			Load += KioskForm_Load;
			// Window 설정의 바탕화면 배율 설정 등이 바뀌어도 비율에 맞게 UI 크기를 변경하도록 설정
			SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

			// 지폐 인식기 Serial Port 연결
			serialBill = new TokSerialBill(_settings.BillValidatorPort, 19200);
			serialBill.OpenSerialPort();

			serialRF = new TokSerialRF(_settings.RFReaderPort, 9600);
			serialRF.OpenSerialPort();



			// 프로그램 시작 시 저장된 잔액을 읽어옴
			AccumulatedAmount = UniLib.Singleton<Settings>.Instance.LoadAccumulatedAmount()
				+ UniLib.Singleton<Settings>.Instance.LoadAmountToCharge();
			// The line above folds any charge that was still pending at the last shutdown back
			// into the balance. Only then is the pending amount cleared, so reordering these two
			// steps would lose that money.
			AmountToCharge = 0;
			_ucCardCharge.UpdateAmount(AccumulatedAmount);

			// 잔액을 저장한 뒤에 연결함 (연결 콜백의 레지스트리 읽기와 겹치지 않도록)
			CreateWebSocket();

			// 타이머 1초에 100번씩 깨어나 플래그를 열어보는것은 낭비임.
			Task.Run(async () =>
			{
				Random rand = new Random();
				bool isReconnecting = false;

				while (!_cts.Token.IsCancellationRequested)
				{
					try
					{
						if (webSocketManager != null)
						{
							// 연결이 유지된 경우 
							if (webSocketManager.IsConnected)
							{
								isReconnecting = false; // 상태 초기화

								// 핑퐁이 필요하다면
								if (webSocketManager.ToSendPing)
								{
									webSocketManager.SendPing(0);
								}
							}
							// 강제로 끊어진 경우 (서버 오류, 갑작스러운 연결 끊김)
							// 로그인 전이라면 웹소켓 재연결 무의미하므로 제외
							else if (webSocketManager.ToReconnect && !isReconnecting && _settings.IsValidKioskInfo)
							{
								isReconnecting = true; // 재연결 진행 중 플래그

								// 3초 ~ 10초 무작위 대기 (갑작스러운 동시 접속 방지)
								int delay = rand.Next(3000, 10000);
								_ucCardCharge.UpdateNetworkStatus($"서버 연결 끊김. {delay / 1000}초 후 재접속 시도...", true);

								await Task.Delay(delay);

								// 대기 후 다시 확인 (대기 중 정비 모드로 바뀌었을 수도 있으니)
								if (_settings.IsValidKioskInfo)
								{
									// Creates a new manager and disposes the old one, so this loop
									// always reads the current instance on its next pass.
									CreateWebSocket(); // 실제 연결 시도
									isReconnecting = false; // 시도 끝: 실패하면 다음 ToReconnect에서 다시 시도
								}
								else
								{
									isReconnecting = false; // 취소
								}
							}
						}

						// Only this 100 ms wait watches the token. Cancellation takes effect here
						// and ends the loop through the catch below.
						await Task.Delay(100, _cts.Token);
					}
					catch (TaskCanceledException)
					{
						break;
					}
				}
			});
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			_cts.Cancel(); // 비동기 루프 종료 신호

			Trace.WriteLine("폼이 닫히고 있습니다.");

			// 연결을 해제함으로써 리소스 해제
			if (serialRF != null)
				serialRF.StopSerialThread();

			if (serialBill != null)
				serialBill.StopSerialThread();

			if (webSocketManager != null)
				webSocketManager.Dispose();
		}

		private void KioskForm_Load(object sender, EventArgs e)
		{
			SetupFullScreen();

			if (_settings.IsValidKioskInfo)
				ShowChargeView();
			else
				ShowKioskInfoView();
		}

		private void SetupFullScreen()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
		}

		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			ApplyResponsiveLayout();
		}

		public void SwitchView(UserControl newView)
		{
			// 현재 뷰가 있다면 숨기고 제거함 (필요에 따라 Dispose 처리)
			if (_currentView != null)
			{
				_currentView.Visible = false;
				this.Controls.Remove(_currentView);
			}

			_currentView = newView;
			// UserControl 기본 설정
			_currentView.Dock = DockStyle.Fill; // 다이얼로그가 메인폼을 꽉 채우도록 설정
			// 폼의 컨트롤로 추가
			this.Controls.Add(_currentView);

			// Toggling off and then on raises VisibleChanged whether the view is new (visible by
			// default) or was hidden when it was last removed.
			_currentView.Visible = false;
			_currentView.Visible = true;
			// 새로 추가된 뷰에 대해서도 즉시 반응형 처리 적용
			ApplyResponsiveLayout();

			// 화면 로드 시점에 따라 자동으로 서버에 데이터를 요청하여 최신 정보를 유지합니다.
			if (_currentView == _ucDailySettlement)
			{
				WebSocketManager.SendDailySettlement();
			}
			else if (_currentView == _ucMachineManager)
			{
				WebSocketManager.SendListMachine();
			}
			else if (_currentView == _ucCardList)
			{
				// 리스트 탭으로 넘어갈 때도 최신화된 카드 리스트를 자동 로드
				WebSocketManager.SendListCard();
			}
		}

		// 화면 전환 메서드들
		public void ShowChargeView()
		{
			SwitchView(_ucCardCharge);
		}

		public void ShowPasswordView()
		{
			SwitchView(_ucPassword);
		}

		public void ShowAdminView()
		{
			SwitchView(_ucAdmin);
		}

		public void ShowDailySettlementView()
		{
			SwitchView(_ucDailySettlement);
		}

		public void ShowMachineManagerView()
		{
			SwitchView(_ucMachineManager);
		}

		public void ShowCardRegView()
		{
			SwitchView(_ucCardReg);
		}

		public void ShowCardListView()
		{
			SwitchView(_ucCardList);
		}

		public void ShowCardResetView()
		{
			SwitchView(_ucCardReset);
		}

		public void ShowChangePasswordView()
		{
			SwitchView(_ucChangePassword);
		}

		public void ShowKioskInfoView()
		{
			SwitchView(_ucKioskInfo);
		}

		public void ShowHardwareSettingView()
		{
			SwitchView(_ucHardwareSetting);
		}

		public void ApplyResponsiveLayout()
		{
			this.Bounds = Screen.PrimaryScreen.Bounds;

			float formWidth = this.Bounds.Width;
			float formHeight = this.Bounds.Height;

			// 화면의 가로 비율이 세로보다 크면 가로형, 아니면 세로형으로 판단
			bool isLandscape = (formWidth >= formHeight);

			// 판단된 방향에 맞춰서 다른 기준 해상도 배율 적용 (1920x1080 vs 1080x1920)
			float refW = isLandscape ? LandscapeDesignWidth : PortraitDesignWidth;
			float refH = isLandscape ? LandscapeDesignHeight : PortraitDesignHeight;

			// Scale factors against the design size for the current orientation. For example,
			// 3840x2160 in landscape gives 2.0 and 2.0, and 1080x1920 in portrait gives 1.0 and
			// 1.0.
			float newRatioX = formWidth / refW;
			float newRatioY = formHeight / refH;

			// Controls already carry the previous scale, so only the change is applied. Going from
			// 2.0 to 1.0 gives a delta of 0.5.
			float deltaX = newRatioX / _currentRatioX;
			float deltaY = newRatioY / _currentRatioY;

			// 비율이 미세하게라도 변경된 경우에만 로직 수행
			if (Math.Abs(deltaX - 1.0f) > 0.001f || Math.Abs(deltaY - 1.0f) > 0.001f)
			{
				// 각 폼(UserControl) 내부의 컨트롤들만 개별적으로 크기 조절
				ScaleControls(_ucCardCharge.Controls, deltaX, deltaY);
				ScaleControls(_ucPassword.Controls, deltaX, deltaY);
				ScaleControls(_ucAdmin.Controls, deltaX, deltaY);
				ScaleControls(_ucDailySettlement.Controls, deltaX, deltaY);
				ScaleControls(_ucMachineManager.Controls, deltaX, deltaY);
				ScaleControls(_ucCardReg.Controls, deltaX, deltaY);
				ScaleControls(_ucCardList.Controls, deltaX, deltaY);
				ScaleControls(_ucCardReset.Controls, deltaX, deltaY);
				ScaleControls(_ucChangePassword.Controls, deltaX, deltaY);
				ScaleControls(_ucKioskInfo.Controls, deltaX, deltaY);
				ScaleControls(_ucHardwareSetting.Controls, deltaX, deltaY);

				// Updated only when a scale was applied, so the next delta is measured from what
				// the controls actually have.
				_currentRatioX = newRatioX;
				_currentRatioY = newRatioY;
			}

			// 각 폼의 방향별 전용 UI 조정(예: 가로모드일 때는 좌우 배치, 세로모드일 때는 상하 배치)을 호출함
			if (_currentView is IResponsiveView responsiveView)
			{
				responsiveView.SetOrientation(isLandscape);
			}
		}

		private void ScaleControls(Control.ControlCollection controls, float ratioX, float ratioY)
		{
			foreach (Control ctrl in controls)
			{
				// 1. 현재 위치(Left, Top)에도 배율을 적용하여 화면 전체에 퍼짐
				ctrl.Left = (int)(ctrl.Left * ratioX);
				ctrl.Top = (int)(ctrl.Top * ratioY);

				// 2. 컨트롤의 크기(Width, Height) 조정
				ctrl.Width = (int)(ctrl.Width * ratioX);
				ctrl.Height = (int)(ctrl.Height * ratioY);

				// 3. 글씨 크기 조정 (가로/세로 비율 중 작은 쪽을 기준으로 왜곡 없이 조정)
				float fontRatio = Math.Min(ratioX, ratioY);
				if (ctrl.Font != null)
				{
					// When FontManager.CustomFontFamily is set, it replaces the control's font
					// family during scaling.
					var targetFontFamily = FontManager.CustomFontFamily ?? ctrl.Font.FontFamily;
					ctrl.Font = new Font(targetFontFamily, ctrl.Font.Size * fontRatio, ctrl.Font.Style);
				}

				// 4. 앵커링(Anchor) 처리: 자식 컨트롤이 있는 Panel 등은 재귀적으로 내부 컨트롤들도 조절
				if (ctrl.HasChildren)
				{
					// Children are scaled in their parent's coordinates, so nested layouts grow
					// with the same factors.
					ScaleControls(ctrl.Controls, ratioX, ratioY);
				}
			}
		}

		private void CreateWebSocket()
		{
			this._ucCardCharge.UpdateNetworkStatus("서버 연결중...", false);

			// 이전 매니저는 정리하고, 서버 주소로 웹소켓 매니저를 명시적으로 생성.
			this.webSocketManager?.Dispose();
			this.webSocketManager = new WebSocketManager(this.serverURL);

			// Both handlers use the webSocketManager field, not the sender.
			this.webSocketManager.OnConnected += (s, e) =>
			{
				this._ucCardCharge.UpdateNetworkStatus("서버 연결 성공 (정상)", false);

				string shopId = UniLib.Singleton<UniLib.RegistryManager>.Instance.GetString("ShopID", "test");
				int kioskNum = UniLib.Singleton<UniLib.RegistryManager>.Instance.GetInt("KioskNumber", 1);

				// The registry defaults are "test" and 1. Login is skipped only for an empty
				// ShopID or a non-positive KioskNumber.
				if (!string.IsNullOrEmpty(shopId) && kioskNum > 0)
				{
					this.webSocketManager.SendLoginKiosk(shopId, kioskNum);
				}
			};
			this.webSocketManager.OnDisconnected += (s, reason) =>
			{
				this._ucCardCharge.UpdateNetworkStatus("서버 연결 종료 (연결 끊김)", true);
				this.webSocketManager.Disconnect(false);
			};
			this.webSocketManager.OnMessageReceived += Net_OnMessageReceived;
			this.webSocketManager.OnErrorOccurred += Net_OnError;

			// Without valid kiosk info, the manager is created but never connects. The background
			// loop also skips reconnecting until the info is valid.
			if (_settings.IsValidKioskInfo)
			{
				webSocketManager.Connect();
			}
		}

		/// <summary>
		/// 다른 스레드(서버, 웹소켓)에서 메시지가 올 경우 받아서 대기열에 Enqueue
		/// </summary>
		private void Net_OnMessageReceived(object sender, string message)
		{
			// Messages are only queued here. timerUpdate_Tick parses them on the UI thread.
			_queueMessages.Enqueue(message);
		}

		/// <summary>
		/// 다른 스레드(서버, 웹소켓)에서 메시지가 올 경우 받아서 대기열에 Enqueue, 다른 스레드에서 UI를 건드리기 위해 BeginInvoke 사용
		/// </summary>
		private void Net_OnError(object sender, string error)
		{
			_queueErrors.Enqueue(error);

			// Before the window handle exists, errors stay queued and are shown on the next error
			// raised after it does.
			if (IsHandleCreated)
				BeginInvoke(_errorUpdateHandler);
		}

		private bool _processingTimerUpdate;

		private void timerUpdate_Tick(object sender, EventArgs e)
		{
			// Re-entrant ticks return immediately. The 50 ms timer can fire again while a handler
			// is still running.
			if (_processingTimerUpdate)
				return;

			try
			{
				_processingTimerUpdate = true;

				// Card and bill input is read only once a manager exists, and at most one of each
				// per tick.
				if (webSocketManager != null)
				{
					// 하드웨어 인터페이스 처리
					try
					{
						string cardId = UniLib.Singleton<RFReader>.Instance.Dequeue();
						if (!string.IsNullOrEmpty(cardId)) OnCardTagged(cardId);
					}
					catch (Exception ex) { _ucCardCharge.UpdateNetworkStatus("카드 리더기 오류: " + ex.Message, true); }

					try
					{
						int billAmount = UniLib.Singleton<BillValidator>.Instance.Dequeue();
						if (billAmount > 0) OnBillInserted(billAmount);
					}
					catch (Exception ex) { _ucCardCharge.UpdateNetworkStatus("지폐 인식기 오류: " + ex.Message, true); }

					// 서버 메시지 처리 (UI 응답성을 위해 한 번에 3개씩만 처리)
					int processed = 0;
					// At 50 ms per tick, this handles up to 60 messages per second.
					while (processed < 3 && _queueMessages.TryDequeue(out string msg))
					{
						ParseMessage(msg);
						processed++;
					}
				}

				// 충전 응답이 15초 안에 오지 않으면 실패로 보고 금액을 복구함
				if (waitingCharge)
				{
					// 15 seconds is 150,000,000 ticks of 100 ns.
					if (DateTime.Now.Ticks - waitingChargeTime > TimeSpan.FromSeconds(15).Ticks)
					{
						waitingCharge = false;
						waitingChargeTime = 0;

						_ucCardCharge.UpdateTitleAndAmount("현재 투입된 금액", AccumulatedAmount);

						RollbackAmount(AmountToCharge, "충전중 오류가 발생했습니다.");
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}
			finally
			{
				_processingTimerUpdate = false;
			}
		}

		/// <summary>
		/// 서버에서 수신된 JSON 메시지를 파싱하여 비즈니스 로직으로 연결합니다.
		/// </summary>
		private async void ParseMessage(string message)
		{
			try
			{
				// All values are read as strings, so nested lists such as "cards", "data" and
				// "machines" must arrive as JSON text and are parsed a second time. Every message
				// needs an "error" key; without it the lookup throws and the catch below shows the
				// error.
				var data = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(message);
				if (data == null || !data.ContainsKey("ID")) return;

				string id = data["ID"].ToString();
				int error = Convert.ToInt32(data["error"]);

				switch (id)
				{
					case "RESET_CARD":
						#region 카드 초기화 처리
						if (error == 0)
						{
							int cid = Convert.ToInt32(data["idx"]);
							// Indexes above 10000 are shown with an "M" prefix. For example, 10023
							// → "M23".
							if (cid > 10000) CustomMessageBox.Show($"M{cid % 10000}번 카드가 초기화되었습니다.", "카드 초기화", MessageBoxButtons.OK);
							else CustomMessageBox.Show($"{cid}번 카드가 초기화되었습니다.", "카드 초기화", MessageBoxButtons.OK);
						}
						else
						{
							string msg = data.ContainsKey("err_msg") ? data["err_msg"] : "카드 초기화에 실패했습니다.";
							// ParseMessage already runs on the UI thread from the timer, so
							// BeginInvoke only defers the box until the current tick ends.
							BeginInvoke(new Action(() => CustomMessageBox.Show($"[{error}] {msg}", "카드 초기화 오류", MessageBoxButtons.OK)));
						}
						#endregion
						break;
					case "LIST_CARD":
						#region 카드 목록 불러오기 처리
						if (error == 0)
						{
							if (data.ContainsKey("cards"))
							{
								var cards = JsonConvert.DeserializeObject<System.Collections.Generic.List<CardItem>>(data["cards"]);
								if (_ucCardList != null) _ucCardList.UpdateData(cards);
							}
						}
						else
						{
							string msg = data.ContainsKey("err_msg") ? data["err_msg"] : "카드 리스트 조회에 실패했습니다.";
							BeginInvoke(new Action(() => CustomMessageBox.Show($"[{error}] {msg}", "카드 리스트 조회 오류", MessageBoxButtons.OK)));
						}
						#endregion
						break;
					case "DELETE_CARD":
						#region 카드 리스트 에서 삭제 개체
						if (error == 0)
						{
							this.WebSocketManager.SendListCard();
						}
						else
						{
							string msg = data.ContainsKey("err_msg") ? data["err_msg"] : "카드 삭제에 실패했습니다.";
							BeginInvoke(new Action(() => CustomMessageBox.Show($"[{error}] {msg}", "카드 삭제 오류", MessageBoxButtons.OK)));
						}
						#endregion
						break;
					case "DAILY_SETTLEMENT":
					case "CLEAR_DAILY_SETTLEMENT":
						if (error == 0)
						{
							if (data.ContainsKey("data"))
							{
								var list = JsonConvert.DeserializeObject<System.Collections.Generic.List<SettlementItem>>(data["data"]);
								if (_ucDailySettlement != null) _ucDailySettlement.UpdateData(list);
							}
						}
						else
						{
							string msg = data.ContainsKey("err_msg") ? data["err_msg"] : "정산 데이터 조회에 실패했습니다.";
							BeginInvoke(new Action(() => CustomMessageBox.Show($"[{error}] {msg}", "1일 정산 조회 오류", MessageBoxButtons.OK)));
						}
						break;
					case "LOGIN":
						int sid = Convert.ToInt32(data["sid"]);
						int kid = Convert.ToInt32(data["kid"]);
						if (sid > 0 && kid > 0)
						{
							_ucCardCharge.UpdateNetworkStatus("키오스크 로그인 성공", false);
							// 로그인 성공 후 서버 버전 검증을 위해 현재 버전 전송
							this.WebSocketManager.SendVersion("kiosk", this.CurrentVersion);
						}
						else _ucCardCharge.UpdateNetworkStatus("키오스크 로그인 실패", true);
						break;
					case "VERSION":
						bool requireUpdate = data.ContainsKey("update_required") && Convert.ToBoolean(data["update_required"]);
						if (requireUpdate)
						{

							string url = data.ContainsKey("url") ? data["url"].ToString() : "";
							string exe = data.ContainsKey("exe") ? data["exe"].ToString() : "";
							BeginInvoke(new Action(async () =>
							{
								_ucCardCharge.UpdateNetworkStatus("새로운 버전이 발견되어 업데이트를 시작합니다...", true);

								await Task.Delay(1000);

								try
								{
									string updaterPath = System.IO.Path.Combine(Application.StartupPath, "AxUpdater.exe");
									if (System.IO.File.Exists(updaterPath))
									{
										// Quotes are stripped so each value stays one quoted
										// command-line argument.
										string args = $"\"{url.Replace("\"", "")}\" \"{exe.Replace("\"", "")}\"";
										Process.Start(updaterPath, args);
										Application.Exit();
									}
									else
									{
										CustomMessageBox.Show("업데이트가 필요하지만\nAxUpdater.exe 파일을 찾을 수 없습니다.\n관리자에게 문의하세요.", "업데이트 오류", MessageBoxButtons.OK);
									}
								}
								catch (Exception ex)
								{
									System.Diagnostics.Trace.WriteLine("업데이터 실행 오류: " + ex.Message);
								}
							}));
						}
						break;
					case "LIST_MACHINE":
						if (data.ContainsKey("machines"))
						{
							var machines = JsonConvert.DeserializeObject<System.Collections.Generic.List<MachineItem>>(data["machines"]);
							if (_ucMachineManager != null) _ucMachineManager.UpdateData(machines);
						}
						break;
					case "REGISTER_CARD":
						if (error == 0) BeginInvoke(new Action(() =>
						{
							int regId = Convert.ToInt32(data["idx"]);
							if (regId > 10000) CustomMessageBox.Show($"M{regId % 10000}번 카드를 등록했습니다.", "카드 등록", MessageBoxButtons.OK);
							else CustomMessageBox.Show($"{regId}번 카드를 등록했습니다.", "카드 등록", MessageBoxButtons.OK);
						}));
						else
						{
							string msg = data.ContainsKey("err_msg") ? data["err_msg"] : "카드 등록에 실패했습니다.";
							BeginInvoke(new Action(() => CustomMessageBox.Show($"[{error}] {msg}", "카드 등록 오류", MessageBoxButtons.OK)));
						}
						break;
					case "QUERY_CARD":
						if (error == 0)
						{
							int cardIdx = Convert.ToInt32(data["idx"]);
							int credit = Convert.ToInt32(data["credit"]);
							// An index of 0 or less is treated as an unregistered card.
							if (cardIdx > 0)
							{
								// An index above 10000 opens the admin view. Any pending charge is
								// first returned to the balance.
								if (cardIdx > 10000)
								{
									AccumulatedAmount += AmountToCharge;
									AmountToCharge = 0;
									_ucCardCharge.UpdateAmount(AmountToCharge + AccumulatedAmount);
									_ucCardCharge.UpdateStatus("지폐를 투입하거나 카드를 대주세요.");
									ShowAdminView();
								}
								else _ucCardCharge.UpdateTitleAndAmount($"{cardIdx}번 카드: 충전금액", credit);
							}
							else
							{
								string errMsg = data.ContainsKey("err_msg") ? data["err_msg"] : "미등록 카드";
								_ucCardCharge.UpdateNetworkStatus($"[ERR] {errMsg}", true);
							}
						}
						else
						{
							string errMsg = data.ContainsKey("err_msg") ? data["err_msg"] : "카드 조회 오류";
							_ucCardCharge.UpdateNetworkStatus($"[ERR] {errMsg}", true);
						}
						break;
					case "CHARGE_TO_CARD":
						if (error == 0)
						{
							int cardIdx = Convert.ToInt32(data["idx"]);
							int value = Convert.ToInt32(data["value"]);

							_ucCardCharge.UpdateStatus("충전되었습니다.");
							_ucCardCharge.UpdateTitleAndAmount($"{cardIdx}번 카드: 충전금액", value);

							// 충전 성공 (표시 대기 전에 끝내야 그동안 15초 제한이 금액을 되돌리지 않음)
							waitingCharge = false;
							waitingChargeTime = 0;
							AmountToCharge = 0;

							await Task.Delay(2000);

							_ucCardCharge.UpdateStatus("지폐를 투입하거나 카드를 대주세요.");
							_ucCardCharge.UpdateTitleAndAmount("현재 투입된 금액", AccumulatedAmount);
						}
						else
						{
							waitingCharge = false;
							waitingChargeTime = 0;

							_ucCardCharge.UpdateTitleAndAmount("현재 투입된 금액", AccumulatedAmount);

							// 충전 실패 시 깎았던 금액 복구
							RollbackAmount(AmountToCharge, "충전중 오류가 발생했습니다.");
						}
						break;
				} // end switch
			}
			catch (Exception ex) { _ucCardCharge.UpdateNetworkStatus("메시지 처리 오류: " + ex.Message, true); }
		}

		/// <summary>
		/// A bill is not added while a card tag is being handled.
		/// </summary>
		public void OnBillInserted(int billAmount)
		{
			if (_isProcessing) return;

			AccumulatedAmount += billAmount;
			_ucCardCharge.UpdateAmount(AccumulatedAmount);
		}

		public async void OnCardTagged(string cardId)
		{
			// The registration and reset views take every tag, even while a charge is pending.
			if (IsCardRegViewActive)
			{
				_ucCardReg.OnCardTagged(cardId);
				return;
			}

			if (IsCardResetViewActive)
			{
				_ucCardReset.OnCardTagged(cardId);
				return;
			}

			// 충전 응답을 기다리는 동안의 태그는 무시함 (대기 중인 충전 금액을 덮어쓰지 않도록)
			if (_isProcessing || waitingCharge) return;

			// With nothing inserted, a tag only queries the card.
			if (AccumulatedAmount <= 0)
			{
				WebSocketManager.SendQueryCard(cardId);
				return;
			}

			_isProcessing = true;

			// The whole balance moves into the pending amount. The displayed total stays the same,
			// and both values are persisted.
			AmountToCharge = AccumulatedAmount;
			AccumulatedAmount = 0;
			_ucCardCharge.UpdateAmount(AmountToCharge + AccumulatedAmount);
			_ucCardCharge.UpdateStatus("충전중입니다...");

			try
			{
				// Set before sending, so a send that never gets a reply is still rolled back by
				// the 15-second limit.
				waitingCharge = true;
				waitingChargeTime = DateTime.Now.Ticks;

				webSocketManager.SendChargeToCard(cardId, AmountToCharge);
			}
			catch (System.Exception)
			{
				waitingCharge = false;
				waitingChargeTime = 0;

				RollbackAmount(AmountToCharge, "서버와의 통신에 실패했습니다.");
			}
			finally
			{
				// The guard is released right after the send. Further tags are then blocked by
				// waitingCharge until a reply or the timeout.
				_isProcessing = false;
			}
		}

		/// <summary>
		/// 실패 시 돈 복구
		/// </summary>
		private async void RollbackAmount(int failedAmount, string errorMessage)
		{
			// 에러 메시지 표시
			_ucCardCharge.UpdateStatus(errorMessage);

			// 돈 원상복구
			AccumulatedAmount += failedAmount;
			_ucCardCharge.UpdateAmount(AccumulatedAmount);

			AmountToCharge = 0;

			// "돈을 넣으세요." 메시지
			await Task.Delay(2000);
			_ucCardCharge.UpdateStatus("지폐를 투입하거나 카드를 대주세요.");
		}

		/// <summary>
		/// The same serial objects are reused, with only ComPort changed before reopening.
		/// </summary>
		public void ReconnectSerialPorts(bool billPortChanged, bool rfPortChanged)
		{
			if (billPortChanged)
			{
				// 기존 포트 닫기
				if (serialBill != null) serialBill.StopSerialThread();

				// 새로운 포트로 다시 열기
				serialBill.ComPort = _settings.BillValidatorPort;
				serialBill.OpenSerialPort();
				Console.WriteLine("지폐 인식기 재연결 시도 -> " + _settings.BillValidatorPort);
			}

			if (rfPortChanged)
			{
				// 기존 포트 닫기
				if (serialRF != null)
					serialRF.StopSerialThread();

				// 새로운 포트로 다시 열기
				serialRF.ComPort = _settings.RFReaderPort;
				serialRF.OpenSerialPort();
				Console.WriteLine("RF 리더기 재연결 시도 -> " + _settings.RFReaderPort);
			}
		}

		public void ReconnectServer()
		{
			// 저장된 설정을 다시 읽어옴
			_settings.Load();
			Console.WriteLine($"서버 재접속 시도 -> ShopID: {_settings.ShopID}, Kiosk: {_settings.KioskNumber}");

			if (webSocketManager != null)
			{
				webSocketManager.Disconnect(false); // 사용자의 의도에 따른 명시적인 해제지만 자동 재접속 타이머는 켬
			}
			// 웹소켓 매니저를 다시 생성하여 연결을 시도합니다.
			CreateWebSocket();
		}




		private void ResetKioskUI()
		{
			// 누적 잔액 초기화
			AccumulatedAmount = 0;

			_ucCardCharge.ResetUI();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerUpdate;

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerUpdate
			// 
			this.timerUpdate.Enabled = true;
			this.timerUpdate.Interval = 50;
			this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
			// 
			// KioskForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(2743, 1620);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "KioskForm";
			this.Text = "KioskForm";
			this.ResumeLayout(false);
		}

		// 화면 전환을 위한 뷰 필드
		private UserControl _currentView;
		private UCCardCharge _ucCardCharge;
		private UCPassword _ucPassword;
		private UCAdmin _ucAdmin;
		private UCDailySettlement _ucDailySettlement;
		private UCMachineManager _ucMachineManager;
		private UCCardReg _ucCardReg;
		private UCCardList _ucCardList;
		private UCCardReset _ucCardReset;
		private UCChangePassword _ucChangePassword;
		private UCKioskInfo _ucKioskInfo;
		private UCHardwareSetting _ucHardwareSetting;

		#endregion

		private bool waitingCharge;
		private long waitingChargeTime;
		private int _amountToCharge;

		#region 기본 설정

		public string CurrentVersion { get; private set; }

		#endregion
	}
}
