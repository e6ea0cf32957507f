namespace Boo.Lang {}
