namespace TelneDex
{
    /// <summary>
    /// 화면 방향에 맞춰 배치를 바꾸는 화면; KioskForm.ApplyResponsiveLayout이 현재 화면에 호출합니다.
    /// </summary>
    public interface IResponsiveView
    {
        void SetOrientation(bool isLandscape);
    }
}
