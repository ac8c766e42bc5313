namespace Placeholder {}
